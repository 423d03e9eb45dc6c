/*
 * Shows a floating action menu anchored to a map cell or a marching army, with only the operations
 * the sender asks for. Start registers every action button in buttonDic under its operation, gives
 * it a localized label and hides it. Message 2106 (map cell) or 2107 (army) lays out the requested
 * buttons and places the panel over the target through both cameras, and FollowPosition then keeps
 * it attached. Message 1004 rescales the panel, and a click calls back with the button's
 * operation. Dormancy stops the resource timer, unsubscribes, hides all buttons and detaches the
 * panel.
 */
using Dragon;
using System;
using System.Collections.Generic;
using UnityEngine;
[UIAttribute(Layer = UILayer.Secondary)]
public class MapOperateView : View, IMessage
{
    /// <summary>
    /// Kept disabled from Start until SetPosition supplies a target or position, so the panel does
    /// not follow anything before a message arrives.
    /// </summary>
    private FollowPosition followPos;
    private GameObject targetObj;
    private UILabel targetLab;
    private GameObject positionObj;
    private UILabel positionLab;
    private GameObject resourceObj;
    private UISprite resourceIcon;
    private UILabel resourceLab;
    private UILabel resourcePosLab;
    /// <summary>
    /// -1 means no resource timer is running; SetData only creates one when it sees -1, and
    /// Dormancy removes it and restores -1.
    /// </summary>
    private int timeId = -1;
    /// <summary>
    /// Maps each operation to its button; Start adds each key once, since Dictionary.Add throws on
    /// a duplicate, and OnClickBtn searches the values to turn a clicked object back into its key.
    /// </summary>
    private Dictionary<eMapOperate, GameObject> buttonDic;
    /// <summary>
    /// Replaced by every SetData or SetArmy call, so a click always reports to the sender of the
    /// latest message.
    /// </summary>
    private Action<eMapOperate> mAction;
    private MapData mapData;
    /// <summary>
    /// Local slots used when the requested operation count is odd: top centre first, then left and
    /// right.
    /// </summary>
    private Vector3[] position3 = new Vector3[]
    {
        new Vector3(0f,101f,0),
        new Vector3(-107f,9f,0),
        new Vector3(107,9,0)
    };
    /// <summary>
    /// Slots used when the count is even; the count is clamped to these four, so a list of six
    /// shows only its first four operations.
    /// </summary>
    private Vector3[] position4 = new Vector3[]
    {
        new Vector3(-107f,9,0),
        new Vector3(107,9,0),
        new Vector3(-43f,97,0),
        new Vector3(43,97,0)
    };
    protected override void Start()
    {
        // Must exist before the registrations below, which add to it.
        this.buttonDic = new Dictionary<eMapOperate, GameObject>();
        this.followPos = base.mUIPrefab.GetComponent<FollowPosition>();
        this.followPos.enabled = false;
        Transform frame = base.mUIPrefab.transform.FindChild("Frame");
        this.targetObj = frame.FindChild("Target").gameObject;
        this.targetLab = frame.FindChild("Target/Label").GetComponent<UILabel>();
        this.positionObj = frame.FindChild("Position").gameObject;
        this.positionLab = frame.FindChild("Position/Label").GetComponent<UILabel>();
        this.resourceObj = frame.FindChild("Resource").gameObject;
        this.resourceIcon = frame.FindChild("Resource/ResIcon").GetComponent<UISprite>();
        this.resourceLab = frame.FindChild("Resource/ResLab").GetComponent<UILabel>();
        this.resourcePosLab = frame.FindChild("Resource/PosLab").GetComponent<UILabel>();
        // Each button below follows the same steps: route clicks to OnClickBtn, start hidden,
        // register under its operation and, except for cancel, set a localized label.
        GameObject button = frame.FindChild("Btn_Cancel").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Close, button);
        button = frame.FindChild("Btn_LordDetails").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.LordDetails, button);
        UILabel label = frame.FindChild("Btn_LordDetails/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("DEAILS");
        button = frame.FindChild("Btn_Explain").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Explain, button);
        label = frame.FindChild("Btn_Explain/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MapOperateExplain");
        button = frame.FindChild("Btn_Details").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Details, button);
        label = frame.FindChild("Btn_Details/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MapOperateDetails");
        button = frame.FindChild("Btn_Recall").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Recall, button);
        label = frame.FindChild("Btn_Recall/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MapOperateRecall");
        button = frame.FindChild("Btn_Investigation").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Investigation, button);
        label = frame.FindChild("Btn_Investigation/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MapOperateInvestigation");
        button = frame.FindChild("Btn_Attack").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Attack, button);
        label = frame.FindChild("Btn_Attack/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MapOperateAttack");
        button = frame.FindChild("Btn_Acc").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Acc, button);
        label = frame.FindChild("Btn_Acc/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("SPEEDUP");
        button = frame.FindChild("Btn_Collect").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Collect, button);
        label = frame.FindChild("Btn_Collect/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MapOperateCollect");
        button = frame.FindChild("Btn_CollectDetails").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.CollectDetails, button);
        label = frame.FindChild("Btn_CollectDetails/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("DEAILS");
        button = frame.FindChild("Btn_Capture").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.Capture, button);
        label = frame.FindChild("Btn_Capture/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MapOperateCapture");
        button = frame.FindChild("Btn_CollectBack").gameObject;
        UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        button.SetActive(false);
        this.buttonDic.Add(eMapOperate.CollectBack, button);
        label = frame.FindChild("Btn_CollectBack/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBack");
    }
    protected override void Enable()
    {
        // 1004 triggers rescaling, 2106 carries map-cell data and 2107 carries army data.
        Message.instance.Add(1004, this);
        Message.instance.Add(2106, this);
        Message.instance.Add(2107, this);
    }
    protected override void Dormancy()
    {
        // Removing the timer before clearing mapData keeps SetResource from ticking on a hidden
        // view, and the reset lets the next resource cell start a fresh timer.
        TimerManager.instance.Remove(this.timeId);
        this.timeId = -1;
        Message.instance.Remove(1004, this);
        Message.instance.Remove(2106, this);
        Message.instance.Remove(2107, this);
        using (Dictionary<eMapOperate, GameObject>.ValueCollection.Enumerator enumerator = this.buttonDic.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                enumerator.Current.SetActive(false);
            }
        }
        // Clearing the target and disabling the component stops the hidden panel from tracking an
        // army.
        this.followPos.target = null;
        this.followPos.enabled = false;
        // With mapData null, SetResource does nothing.
        this.mapData = null;
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        // Payload layouts: 2107 is (army, operations, callback); 2106 is (map data, world
        // position, operations, callback).
        if (cmd != 1004)
        {
            if (cmd != 2106)
            {
                if (cmd == 2107)
                {
                    this.SetArmy((MapArmy)data[0], (List<eMapOperate>)data[1], (Action<eMapOperate>)data[2]);
                }
            }
            else
            {
                this.SetData((MapData)data[0], (Vector3)data[1], (List<eMapOperate>)data[2], (Action<eMapOperate>)data[3]);
            }
        }
        else
        {
            this.SetScale();
        }
    }
    /// <summary>
    /// Fills the target label only when the army has battle data, and otherwise leaves it as the
    /// last call set it. It then hides the position and resource panels, lays out the buttons and
    /// anchors the panel to the army's transform.
    /// </summary>
    private void SetArmy(MapArmy army, List<eMapOperate> list, Action<eMapOperate> action)
    {
        this.mAction = action;
        BattleData battleData = army.battleData;
        if (battleData != null)
        {
            // States other than Battle and Back keep 0,0 as the shown coordinates.
            int x = 0;
            int y = 0;
            if (battleData.type == BattleState.Battle)
            {
                // An attacking army shows where it is heading; a returning one shows where it set
                // out from.
                x = battleData.endX;
                y = battleData.endY;
            }
            else if (battleData.type == BattleState.Back)
            {
                x = battleData.startX;
                y = battleData.startY;
            }
            this.targetLab.text = string.Format("{0}\n" + LanguageManager.Instance.GetLanguage("MapOperateAttack") + "\nTo X:{1} Y:{2}", battleData.nickname, x, y);
            this.targetObj.SetActive(true);
        }
        this.positionObj.SetActive(false);
        this.resourceObj.SetActive(false);
        using (Dictionary<eMapOperate, GameObject>.ValueCollection.Enumerator enumerator = this.buttonDic.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                enumerator.Current.SetActive(false);
            }
        }
        // Example: three operations go to position3 slots 0, 1 and 2; two go to position4 slots 0
        // and 1 (left and right). An operation with no button still uses up its slot index, so
        // that slot stays empty.
        int count = list.Count;
        Vector3[] array;
        if (count % 2 != 0)
        {
            array = this.position3;
        }
        else
        {
            array = this.position4;
            // Clamps an even count to the four available slots.
            count = ((count >= array.Length) ? array.Length : count);
        }
        for (int i = 0; i < count; i++)
        {
            GameObject button;
            if (this.buttonDic.TryGetValue(list[i], out button))
            {
                button.transform.localPosition = array[i];
                button.SetActive(true);
            }
        }
        // Passing the transform lets FollowPosition track the army as it moves.
        this.SetPosition(army.transform, army.transform.position);
    }
    /// <summary>
    /// Stores mapData for the timer callback. A User cell shows its coordinates, and a Resource
    /// cell shows its icon and coordinates and starts the amount timer; other cell types leave both
    /// panels as they were. Buttons are then laid out as in SetArmy and anchored to a fixed world
    /// point.
    /// </summary>
    private void SetData(MapData mapData, Vector3 position, List<eMapOperate> list, Action<eMapOperate> action)
    {
        this.mAction = action;
        this.mapData = mapData;
        if (mapData.type == eMapType.User)
        {
            this.positionLab.text = "X:" + mapData.posX + " Y:" + mapData.posY;
            this.positionObj.SetActive(true);
            this.resourceObj.SetActive(false);
        }
        else if (mapData.type == eMapType.Resource)
        {
            this.resourceIcon.spriteName = DatabaseManager.MapDatabase.GetResIcon(mapData.mapRes.type);
            if (this.timeId == -1)
            {
                // Fires every 1/collectSpeed seconds (collectSpeed 0.5 gives 2 s) and repeats
                // int.MaxValue times. Because it is created only while timeId is -1, a later
                // resource cell reuses the first interval until Dormancy.
                this.timeId = TimerManager.instance.Add(new TimerCallBack(this.SetResource), 1f / mapData.mapRes.collectSpeed, int.MaxValue, true);
            }
            this.resourcePosLab.text = "X:" + mapData.posX + " Y:" + mapData.posY;
            this.resourceObj.SetActive(true);
            this.positionObj.SetActive(false);
        }
        this.targetObj.SetActive(false);
        using (Dictionary<eMapOperate, GameObject>.ValueCollection.Enumerator enumerator = this.buttonDic.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                enumerator.Current.SetActive(false);
            }
        }
        int count = list.Count;
        Vector3[] array;
        if (count % 2 != 0)
        {
            array = this.position3;
        }
        else
        {
            array = this.position4;
            count = ((count >= array.Length) ? array.Length : count);
        }
        for (int i = 0; i < count; i++)
        {
            GameObject button;
            if (this.buttonDic.TryGetValue(list[i], out button))
            {
                button.transform.localPosition = array[i];
                button.SetActive(true);
            }
        }
        // A null target leaves FollowPosition tracking the fixed world position.
        this.SetPosition(null, position);
    }
    /// <summary>
    /// The type check matters because the timer keeps running if a User cell replaces a resource
    /// cell; the timer's argument is not used.
    /// </summary>
    private void SetResource(int value)
    {
        if (this.mapData != null && this.mapData.type == eMapType.Resource)
        {
            this.resourceLab.text = MathUtil.SetDiamondNum(this.mapData.mapRes.Current);
        }
    }
    private void SetPosition(Transform target, Vector3 position)
    {
        // World to screen through the main camera, then screen to UI world through the UI camera;
        // z is zeroed to keep the panel on the UI plane.
        Vector3 uiPosition = GameMain.MainCamera.WorldToScreenPoint(position);
        uiPosition = UIManager.UICamera.ScreenToWorldPoint(uiPosition);
        uiPosition.z = 0f;
        base.mUIPrefab.transform.position = uiPosition;
        this.followPos.target = target;
        this.followPos.position = position;
        this.followPos.enabled = true;
        // Applies the current scene scale at once; 1004 reapplies it when the scale changes.
        this.SetScale();
    }
    private void SetScale()
    {
        float scale = GameMain.instance.SceneCtl.GetScale();
        base.mUIPrefab.transform.localScale = Vector3.one * scale;
    }
    /// <summary>
    /// Linear search for the clicked object; at most one operation is reported, and the click is
    /// ignored when no callback was given.
    /// </summary>
    private void OnClickBtn(GameObject go)
    {
        using (Dictionary<eMapOperate, GameObject>.Enumerator enumerator = this.buttonDic.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<eMapOperate, GameObject> current = enumerator.Current;
                if (current.Value == go)
                {
                    if (this.mAction != null)
                    {
                        this.mAction(current.Key);
                        break;
                    }
                    break;
                }
            }
        }
    }
}
