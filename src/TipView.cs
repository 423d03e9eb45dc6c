/*
 * Shows a short floating tip. While the view is enabled it listens for message 9014, puts the
 * message's first argument in the label, moves the panel to a fixed height and restarts the scale
 * tweens on the sprite. When the third tween finishes, the view hides itself. Dormancy unregisters
 * the listener and rewinds the tweens.
 */
using UnityEngine;
using Dragon;

[UIAttribute(Layer = UILayer.TipAndWraning)]
public class TipView : View, IMessage
{
    private UILabel mLabelTips;
    private UISprite mSpr;
    private Transform mMove;
    private TweenScale[] mTweenScale;

    #region 创建

    protected override void Start()
    {
        mMove = GetChild("Center/Move").transform;
        mSpr = GetChild("Center/Move/Sprite").GetComponent<UISprite>();
        mLabelTips = GetChild("Center/Move/Sprite/Label").GetComponent<UILabel>();
        mTweenScale = mSpr.gameObject.GetComponents<TweenScale>();

        // Needs at least three TweenScale components on the sprite; only the end of the third one
        // closes the tip.
        EventDelegate.Add(mTweenScale[2].onFinished, OnFinished);
    }

    #endregion

    protected override void Enable()
    {
        Message.instance.Add(9014, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9014, this);
        for (int i = 0; i < mTweenScale.Length; i++)
        {
            SetCurrentValueToStart(mTweenScale[i]);
        }
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9014)
        {
            ShowTips(data[0].ToString());
        }
    }

    void ShowTips(string info)
    {
        mLabelTips.text = info;
        mMove.localPosition = new Vector3(mMove.localPosition.x, 245, 0);
        RePlayAni();
    }

    void ShowTips(string info, Vector3 uiPos)
    {
        mLabelTips.text = info;
        mMove.localPosition = new Vector3(mMove.localPosition.x, uiPos.y, 0);
        RePlayAni();
    }

    void OnFinished()
    {
        UIManager.Instance.HideView("TipView");
    }

    void RePlayAni()
    {
        for (int i = 0; i < mTweenScale.Length; i++)
        {
            SetCurrentValueToStart(mTweenScale[i]);
            mTweenScale[i].Play(true);
        }
    }

    void SetCurrentValueToStart(TweenScale tween)
    {
        tween.SetCurrentValueToStart();
        // Resetting the factor to 0 puts the tween back at its start, so a tip that arrives
        // mid-animation replays from the beginning.
        tween.tweenFactor = 0;
    }
}
