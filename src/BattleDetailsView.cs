/*
 * Shows a march's owner name, total troops and up to five army slots. Message 2203 delivers the
 * BattleData and triggers a query for its armies, and message 2204 delivers the resulting
 * BattleSoldier list to SetData. How much is revealed depends on IsOneSelf and on the Overlook
 * building level read in Enable. For marches that are not the player's own, the slots are hidden
 * below level 7 and troop counts appear only from level 9.
 */
using System;
using System.Collections.Generic;

using Dragon;

using UnityEngine;

[UIAttribute(Layer = UILayer.Pupop)]
public class BattleDetailsView : View, IMessage
{
    private UISprite iconSp;
    private UILabel nameLab;
    private UILabel armyNumLab;
    private UISprite mSpr_Bg;

    /// <summary>
    /// Five fixed slots, Center/ArmyItem0 to Center/ArmyItem4, reused on every update.
    /// </summary>
    private GameObject[] armyObjs;

    private BattleData battleData;

    /// <summary>
    /// Overlook level, or 0 when the building is absent; it is read on each Enable, so an upgrade
    /// takes effect on the next opening.
    /// </summary>
    private int level;

    protected override void Start()
    {
        UILabel title = GetChild("Center/Bg/Spr_Title/Title").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("BattleDetailsTitle");
        iconSp = GetChild("Center/PlayerInfo/Icon").GetComponent<UISprite>();
        nameLab = GetChild("Center/PlayerInfo/Name/Label").GetComponent<UILabel>();
        armyNumLab = GetChild("Center/PlayerInfo/Name/TroopsNum").GetComponent<UILabel>();
        mSpr_Bg = GetChild("Center/Bg").GetComponent<UISprite>();

        armyObjs = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            armyObjs[i] = GetChild("Center/ArmyItem" + i);
        }

        GameObject btnMask = GetChild("Center/Mask");
        UIEventListener.Get(btnMask).onClick = OnClose;

    }

    protected override void Enable()
    {
        BuildingData overlook = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Overlook);
        level = overlook != null ? overlook.Level : 0;
        Message.instance.Add(2203, this);
        Message.instance.Add(2204, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(2203, this);
        Message.instance.Remove(2204, this);

        this.battleData = null;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 2203)
        {
            // The data is stored before the query so that the 2204 reply can use its nickname and
            // IsOneSelf; a null BattleData sends no query.
            this.battleData = (BattleData)data[0];
            if (battleData != null)
            {
                Client.Instance.ClientSender.SendQueryArmyInfo(battleData.gfbID);
            }
        }
        else if (cmd == 2204)
        {
            // This relies on 2203 having arrived first, because IsOneSelf reads battleData.
            SetData((List<BattleSoldier>)data[0]);
        }
    }

    private void SetData(List<BattleSoldier> armys)
    {
        int i, l;
        int total = 0;
        // Fills up to five army slots and hides the rest; entries beyond five only add to the
        // total.
        for (l = armys.Count, i = 0; i < l; i++)
        {
            total += armys[i].armyNum;
            if (i < armyObjs.Length)
            {
                SetArmyItem(armyObjs[i], armys[i]);
            }
        }
        armyNumLab.text = string.Format(LanguageManager.Instance.GetLanguage("BattleDetailsArmyNum"), total);
        // i continues from the list count: three entries hide slots 3 and 4, while seven or more
        // entries skip this loop.
        for (; i < 5; i++)
        {
            armyObjs[i].SetActive(false);
        }
        if (battleData != null)
        {
            nameLab.text = battleData.nickname;
        }

        // SelectShow runs after the slots are filled so that it can hide them again.
        SelectShow();

    }

    private void SetArmyItem(GameObject obj, BattleSoldier data)
    {
        UILabel param;
        Transform trans = obj.transform;
        UISprite icon = trans.FindChild("Icon").GetComponent<UISprite>();
        param = trans.FindChild("Num/Label").GetComponent<UILabel>();
        param.text = data.armyNum.ToString();

        ArmyConfig armyConfig = DatabaseManager.ArmyDatabase.GetArmyCfg(data.armyID);
        if (armyConfig != null)
        {
            // The icon changes only when an art config exists; otherwise the reused slot keeps its
            // previous sprite.
            ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(armyConfig.res2);

            if (artsConfig != null)
            {
                icon.spriteName = artsConfig.pathWithName;
            }
            param = trans.FindChild("Level/Label").GetComponent<UILabel>();
            // The level label is updated only when the army config is found.
            param.text = "LV." + armyConfig.level;
        }
        obj.SetActive(true);

        GameObject go = trans.FindChild("Num").gameObject;
        SelectArmyShow(go);
    }
    private void SelectShow()
    {
        // The height is reset to 470 on every call, because an earlier call may have shrunk the
        // same sprite to 300.
        mSpr_Bg.height = 470;

        if (!IsOneSelf() && level < 7)
        {
            mSpr_Bg.height = 300;
            
            for (int i = 0; i < 5; i++)
            {
                armyObjs[i].SetActive(false);
            }
            
        }
    }
    private void SelectArmyShow(GameObject go)
    {
        if (!IsOneSelf())
        {
            // For other players' marches, the troop count is shown only at Overlook level 9 or
            // higher.
            go.SetActive(level >= 9);
        }
        else
        { 
            go.SetActive(true);
        }
    }
    private bool IsOneSelf()
    { 
        Player player=DatabaseManager.PlayerDatabase.Player;

        // Without an alliance, only the player's own marches count; with one, any march from the
        // same alliance counts as their own.
        if (string.IsNullOrEmpty(player.allianceId))
        {
            return battleData.attacker == player.uid;        
        }
        else
        {
            return battleData.attacker_gid == player.allianceId;
        }

    }
    private void OnClose(GameObject go)
    {
        UIManager.Instance.HideView<BattleDetailsView>("BattleDetailsView");
    }
}
