/*
 * Fills an explanation popup for a resource point when message 9009 brings its map data. It sets a
 * title and two explanation items from localized format strings, using the resource's name and,
 * for the first description, the property name of its type. Both item sprites show the resource
 * icon. Nothing runs on a timer, so Dormancy only unsubscribes, and the background mask closes the
 * view.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;
[UIAttribute(Layer = UILayer.Pupop)]
public class MapResExplainView : View, IMessage
{

    private GameObject mBtnBack;
    private UILabel mLabTitle;
    private UILabel mLabTitle1;
    private UILabel mLabTitle2;
    private UILabel mLabDes1;
    private UILabel mLabDes2;

    private Transform mTable;
    /// <summary>
    /// One building sprite per explanation item; ShowInfo gives both the same icon.
    /// </summary>
    private UISprite[] mSprs = new UISprite[2];
    private MapResData resData;

    protected override void Start() 
    {
        mBtnBack = GetChild("Center/Mask");

        mTable = GetChild("Center/UIScrollView/UITable").transform;

        mLabTitle = GetChild("Center/BottomBg/Spr_Title/Label").GetComponent<UILabel>();
        mLabTitle1 = mTable.FindChild("ResExplainItem1/Spr_title/Label").GetComponent<UILabel>();
        mLabTitle2 = mTable.FindChild("ResExplainItem2/Spr_title/Label").GetComponent<UILabel>();
        mLabDes1 = mTable.FindChild("ResExplainItem1/Lab_des").GetComponent<UILabel>();
        mLabDes2 = mTable.FindChild("ResExplainItem2/Lab_des").GetComponent<UILabel>();

        mSprs[0] = mTable.FindChild("ResExplainItem1/Spr_Build").GetComponent<UISprite>();
        mSprs[1] = mTable.FindChild("ResExplainItem2/Spr_Build").GetComponent<UISprite>();

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;

        base.Start();
    }

    protected override void Enable()
    {
        Message.instance.Add(9009,this);
        base.Enable();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9009, this);
        base.Dormancy();
    }

    #region IMessage 成员

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9009) ShowInfo((MapData)data[0]);
    }

    #endregion


    private void ShowInfo(MapData data)
    { 
        resData = data.mapRes;

        for (int i = 0; i < mSprs.Length; i++)
        {
            mSprs[i].spriteName = resData.Icon;
        }

        // Each localized entry is a format string whose {0} is the resource name;
        // MapResExplainDes1 also takes the property name of the resource type as {1}.
        mLabTitle.text = string.Format(LanguageManager.Instance.GetLanguage("MapResExplainTitle"), resData.resName);
        mLabTitle1.text = string.Format(LanguageManager.Instance.GetLanguage("MapResExplainTitle1"), resData.resName);
        mLabTitle2.text = string.Format(LanguageManager.Instance.GetLanguage("MapResExplainTitle2"), resData.resName);
        mLabDes1.text = string.Format(LanguageManager.Instance.GetLanguage("MapResExplainDes1"),resData.resName,LanguageManager.Instance.GetPropertyName((int)MapUtils.ToProperty(resData.type)));
        mLabDes2.text = string.Format(LanguageManager.Instance.GetLanguage("MapResExplainDes2"),resData.resName);
    }

    #region event

    private void OnClickBack(GameObject go) 
    {
        UIManager.Instance.HideView<MapResExplainView>("MapResExplainView");
    }
    #endregion 
}
