// Replacement for the NGUI toolkit (controls: UIButton, UIToggle, UIInput, UIProgressBar/UISlider), written from the
// game's calls. A host clicks with UICamera.Click(go); it types with input.isSelected = true, input.Insert(text),
// input.Submit().
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    /// <summary>The object whose sprite shows the button's state; the button itself when not set.</summary>
    public GameObject tweenTarget;
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string hoverSprite;
    public string pressedSprite;
    [SerializeField] protected string mNormalSprite;
    [SerializeField] protected string mDisabledSprite;

    public string normalSprite
    {
        get { return mNormalSprite; }
        set { mNormalSprite = value; if (isEnabled) SetSprite(value); }
    }

    public string disabledSprite
    {
        get { return mDisabledSprite; }
        set { mDisabledSprite = value; if (!isEnabled) SetSprite(value); }
    }

    /// <summary>Follows the collider when there is one (a disabled collider takes no touches), else the component.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            UISprite sp = targetSprite;
            if (sp != null && string.IsNullOrEmpty(mNormalSprite) && value == false) mNormalSprite = sp.spriteName;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            else enabled = value;
            SetSprite(value ? mNormalSprite : mDisabledSprite);
        }
    }

    UISprite targetSprite { get { return (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>(); } }

    void SetSprite(string sprite)
    {
        UISprite sp = targetSprite;
        if (sp != null && !string.IsNullOrEmpty(sprite)) sp.spriteName = sprite;
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}

/// <summary>A check box or, with a group number, one of a set of tabs where only one is on.</summary>
public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group;
    /// <summary>The state before Start; a value set before Start lands here, and Start applies it with onChange.</summary>
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [System.NonSerialized] bool mIsActive = true;
    [System.NonSerialized] bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set { Set(value); }
    }

    protected void OnEnable() { list.Add(this); }
    protected void OnDisable() { list.Remove(this); }

    protected void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    protected void OnClick()
    {
        if (enabled) value = group == 0 ? !value : true;
    }

    void Set(bool state)
    {
        if (!mStarted) { startsActive = state; return; }
        if (mIsActive == state) return;
        if (state && group != 0)
        {
            foreach (UIToggle t in list.ToArray())
                if (t != this && t.group == group && t.value) t.Set(false);
        }
        mIsActive = state;
        UIToggle prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = prev; }
    }
}

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public static UIInput current;

    [SerializeField] protected string mValue = "";
    public int characterLimit;
    public OnValidate onValidate;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    /// <summary>The text; a change runs onChange.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            Run(onChange);
        }
    }

    /// <summary>Whether the input has the keyboard focus (UICamera.selectedObject).</summary>
    public bool isSelected
    {
        get { return UICamera.selectedObject == gameObject; }
        set
        {
            if (value) UICamera.selectedObject = gameObject;
            else if (isSelected) UICamera.selectedObject = null;
        }
    }

    /// <summary>Typing: each character goes through onValidate (a returned 0 drops it) until characterLimit is
    /// reached; then onChange runs once.</summary>
    public void Insert(string text)
    {
        string s = mValue;
        foreach (char ch in text)
        {
            if (characterLimit > 0 && s.Length >= characterLimit) break;
            char c = onValidate != null ? onValidate(s, s.Length, ch) : ch;
            if (c != 0) s += c;
        }
        value = s;
    }

    /// <summary>The return key: runs onSubmit.</summary>
    public void Submit()
    {
        if (gameObject.activeInHierarchy) Run(onSubmit);
    }

    void Run(List<EventDelegate> list)
    {
        if (current != null) return;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = null; }
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    [SerializeField] protected float mValue = 1f;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>0 to 1; a change runs onChange.</summary>
    public float value
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue == val) return;
            mValue = val;
            if (current != null) return;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = null; }
        }
    }
}

public class UISlider : UIProgressBar
{
}

/// <summary>Shows the objects of activate and hides those of deactivate while the toggle on its object is on (the other way round when it is off).</summary>
public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();
    public List<GameObject> deactivate = new List<GameObject>();

    protected void Awake()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
    }

    public void Toggle()
    {
        if (!enabled) return;
        bool val = UIToggle.current.value;
        foreach (GameObject go in activate) if (go != null) go.SetActive(val);
        foreach (GameObject go in deactivate) if (go != null) go.SetActive(!val);
    }
}
