/*
 * Lets the player send a spy to a player's city or a resource point. Message 9011 delivers the map
 * cell, and SetData shows the owner's name with a guild prefix, the coordinates, the gold cost
 * from the player's level config and the travel time. The spy button spends gold directly when
 * enough is held; otherwise it opens the purchase view with the shortfall and a callback that
 * retries. The send step refuses while any battle queue exists and otherwise requests a march with
 * a target type chosen by the cell type.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;
[UIAttribute(Layer = UILayer.Secondary)]
public class SpyView : View, IMessage
{
    private GameObject mBtnBack;
    private GameObject mBtnSpy;
    private UILabel mLabPlayName;
    private UILabel mLabCoord;
    private UILabel mLabSpyCost;
    private UILabel mLabSpyTime;
    private MapData mapData;
    /// <summary>
    /// Cached by SetData so OnClickSpy compares gold against the cost that was displayed.
    /// </summary>
    private int spyCost;

    protected override void Start()
    {
        mBtnBack = GetChild("Center/Mask");
        mBtnSpy = GetChild("Center/Bg/Btn_Spy");
        mLabPlayName = GetChild("Center/Bg/Lab_Name").GetComponent<UILabel>();
        mLabCoord = GetChild("Center/Bg/Lab_Coord").GetComponent<UILabel>();
        mLabSpyCost = GetChild("Center/Bg/Value_SpyCost").GetComponent<UILabel>();
        mLabSpyTime = GetChild("Center/Bg/Value_SpyTime").GetComponent<UILabel>();

        UILabel lab = GetChild("Center/Bg/Spr_Title/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Spy");

        lab = GetChild("Center/Bg/Btn_Spy/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Spy");
        lab = GetChild("Center/Bg/Lab_SpyCost").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("SpyCost");
        lab = GetChild("Center/Bg/Lab_SpyTime").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("SpyTime");

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        UIEventListener.Get(mBtnSpy).onClick = OnClickSpy;
        base.Start();
    }

    protected override void Enable()
    {
        Message.instance.Add(9011, this);
        base.Enable();
    }



    protected override void Dormancy()
    {
        Message.instance.Remove(9011, this);
        mapData = null;
        base.Dormancy();
    }

    #region IMessage 成员

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9011) SetData((MapData)data[0]);
    }

    #endregion

    private void SetData(MapData data) 
    {
        mapData = data;
        if (mapData.type == eMapType.User)
        {
            // Without a guild id only the nickname is shown; with one the text reads
            // "(guild)nickname".
            if (string.IsNullOrEmpty(data.mapUser.gid))
            {
                mLabPlayName.text = data.mapUser.nickname;
            }
            else
            {
                mLabPlayName.text = string.Format("({0}){1}", data.mapUser.gname, data.mapUser.nickname);
            }
        }
        else if (mapData.type == eMapType.Resource)
        {
            if (string.IsNullOrEmpty(data.mapRes.gid))
            {
                mLabPlayName.text = data.mapRes.nickname;
            }
            else
            {
                mLabPlayName.text = string.Format("({0}){1}", data.mapRes.gname, data.mapRes.nickname);
            }
        }

        // Example: a cell at 12, 34 shows "(12,34)".
        mLabCoord.text = string.Format("({0},{1})", data.posX, data.posY);
        spyCost = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg().spyPrice;
        mLabSpyCost.text = MathUtil.SetDiamondNum(spyCost);

        mLabSpyTime.text = TimerUtil.SecondsToFormatTime(GetSpyTime(data.posX,data.posY));
    }

    private int GetSpyTime(int posX, int posY)
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        // Travel time runs from the player's own map position to the target, with 500 passed as
        // the last argument to BattleTime.
        return MathUtil.BattleTime(player.posX, player.posY, posX, posY, 500);
    }

    #region event

    private void OnClickBack(GameObject go) 
    {
        UIManager.Instance.HideView("SpyView");
    }

    private void OnClickSpy(GameObject go) 
    {
        int playerGold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        if (playerGold >= spyCost)
        {
            Spy();
        }
        else
        {
            // The requested item is id 101 in the amount of the shortfall, so a cost of 300 with
            // 120 gold asks for 180. The callback reruns Spy, which does nothing if the view has
            // gone dormant and cleared mapData.
            UIManager.Instance.ShowView<BuyLackPropertyView>("BuyLackPropertyView");
            Action okcallback = () =>
                {
                    Spy();
                };
            List<Item> list = new List<Item>();
            Item item = new Item();
            item.item_id = 101;
            item.item_num = spyCost - playerGold;
            list.Add(item);
            SendNotification("buy_lack_res", list, okcallback);
        }
    }


    private void Spy() 
    {
        if (mapData != null)
        {
            //队列已满
            if (DatabaseManager.BattleDatabase.GetQueues().Count > 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapBattleLimit"));
                return;
            }

            // User cells send the user id with type 2 and resource cells the resource id with type
            // 3; any other cell type sends 0 for both.
            long targetId = 0;
            int type = 0;
            if (mapData.type == eMapType.User)
            {
                targetId = mapData.mapUser.uid;
                type = 2;
            }
            else if (mapData.type == eMapType.Resource)
            {
                targetId = mapData.mapRes.ruid;
                type = 3;
            }
            Client.Instance.ClientSender.SendGoForBattle(mapData.mid, targetId, null, type);
        }
    }
    #endregion
}
