/*
 * Keeps the player's war reports, converted from server reports into WarInfoData, both as a list
 * ordered newest first and as a dictionary by report id. RequestWarInfo sorts an incoming batch by
 * war time and either replaces everything or puts the batch in front. DeleteWarInfoBack and
 * DrawWarReport remove or replace single reports. GetWarInfoData maps the server type, fills the
 * fields for player combat, mine combat or resource collection, and builds localized titles. Each
 * public change ends by sending MsgCMD.RequestWarInfo, and the player uid cached in RequestWarInfo
 * decides which side of a combat the player was on.
 */
using System.Collections.Generic;
using UnityEngine;

public class WarInfoDatabase
{
    /// <summary>
    /// Set only in RequestWarInfo, so reports converted through DrawWarReport before any request
    /// compare against 0.
    /// </summary>
    private long uid;
    private List<WarInfoData> listWarInfo = new List<WarInfoData>();
    /// <summary>
    /// Holds the same objects as listWarInfo, keyed by report id, for existence checks and
    /// replacement.
    /// </summary>
    private Dictionary<string, WarInfoData> dictWarInfo = new Dictionary<string, WarInfoData>();

    public WarInfoDatabase()
    {

    }

    public List<WarInfoData> ListWarInfo
    {
        get { return listWarInfo; }
        set { listWarInfo = value; }
    }

    public void RequestWarInfo(List<Dragon.WarReport> requestList, int pushType)
    {
        uid = DatabaseManager.PlayerDatabase.Player.uid;

        //对请求数据重新由小到大排序一遍
        Dragon.WarReport dataReport = null;
        // The caller's list is sorted in place into ascending warTime by pairwise swaps, so times
        // 30, 10, 20 become 10, 20, 30.
        for (int i = 0; i < requestList.Count; i++)
        {
            for (int j = i + 1; j < requestList.Count; j++)
            {
                if (requestList[i].warTime > requestList[j].warTime)
                {
                    dataReport = requestList[i];
                    requestList[i] = requestList[j];
                    requestList[j] = dataReport;
                }
            }
        }

        WarInfoData warInfoData = null;

        // pushType 0 replaces all stored reports and 1 puts the batch in front of them. Any other
        // value stores nothing but still sends the message.
        if (pushType == 0)
        {
            listWarInfo = new List<WarInfoData>();
            dictWarInfo = new Dictionary<string, WarInfoData>();
            for (int i = 0; i < requestList.Count; i++)
            {
                warInfoData = GetWarInfoData(requestList[i]);
                // Inserting each ascending item at index 0 reverses the order, so times 10, 20, 30
                // end up stored as 30, 20, 10, newest first.
                listWarInfo.Insert(0, warInfoData);
                // Dictionary.Add throws on a repeated key, so ids must be unique within the batch
                // and, for pushType 1, must not already be stored.
                dictWarInfo.Add(warInfoData.Id, warInfoData);
            }
        }
        else if (pushType == 1)
        {
            for (int i = 0; i < requestList.Count; i++)
            {
                warInfoData = GetWarInfoData(requestList[i]);
                listWarInfo.Insert(0, warInfoData);
                dictWarInfo.Add(warInfoData.Id, warInfoData);
            }
        }

        requestList = null;

        // Listeners are told to refresh after every batch, even an empty one.
        Message.instance.Send(MsgCMD.RequestWarInfo);
    }

    public void DeleteWarInfoBack(string id)
    {
        // An unknown id removes nothing, but the refresh message is still sent.
        if (dictWarInfo.ContainsKey(id) == true)
        {
            dictWarInfo.Remove(id);
            // The list is rebuilt without the removed report, keeping the warTime order set above.
            listWarInfo = listWarInfo.FindAll(w => w.Id != id);
        }

        Message.instance.Send(MsgCMD.RequestWarInfo);
    }

    /// <summary>
    /// The dictionary entry and the matching listWarInfo entry are replaced. Reports with unknown
    /// ids are ignored.
    /// </summary>
    public void DrawWarReport(Dragon.WarReport report)
    {
        // The report is fully rebuilt, names included, using the uid cached by the last
        // RequestWarInfo.
        WarInfoData data = GetWarInfoData(report);
        string dictKey = data.Id;

        if (dictWarInfo.ContainsKey(dictKey) == true)
        {
            dictWarInfo[dictKey] = data;
            int listIndex = listWarInfo.FindIndex(w => w.Id == dictKey);
            if (listIndex >= 0)
            {
                listWarInfo[listIndex] = data;
            }
        }

        // Sent even when the id was unknown and nothing changed.
        Message.instance.Send(MsgCMD.RequestWarInfo);
    }

    private WarInfoData GetWarInfoData(Dragon.WarReport warReport)
    {
        string id = warReport.key;
        WarInfoType type = GetWarInfoType(warReport.type);
        int time = warReport.warTime;
        WarInfoData data = new WarInfoData(id, type, time);

        // MonsterCombat reports get only id, type and time, with no details and no names.
        switch (type)
        {
            case WarInfoType.PVPResourceCombat:
            case WarInfoType.PVPPlayerCombat:
                ReturnPVPPlayerCombat(warReport, data);
                break;
            case WarInfoType.ResourceCollection:
                ReturnResourceCollection(warReport, data);
                break;
        }

        return data;
    }

    private void ReturnPVPPlayerCombat(Dragon.WarReport warReport, WarInfoData data)
    {
        bool isAttacker = false;
        // The player counts as the attacker only when both sides are present and the attacker's
        // uid matches; otherwise the report is read as a defence.
        if (warReport.attacker != null && warReport.defencer != null && warReport.attacker.uid == uid)
        {
            isAttacker = true;
        }

        // fightResult is from the attacker's side, so a defender whose attacker lost (fightResult
        // false) is the winner.
        bool isWinner = false;
        if (isAttacker == true)
        {
            isWinner = warReport.fightResult;
        }
        else
        {
            isWinner = !warReport.fightResult;
        }

        bool hasReward = false;
        int rewardCurrency = 0;
        // Only a defender with drawReward 0 can have a reward, and the amount is the value of the
        // first finance entry of type 100. For example, entries (1, 50) and (100, 20) give 20 and
        // set hasReward true; a missing or zero amount leaves hasReward false.
        if (isAttacker == false && warReport.drawReward == 0)
        {
            if (warReport.add != null && warReport.add.finance != null && warReport.add.finance.Count != 0)
            {
                List<Dragon.FinanceInfo> infoList = warReport.add.finance;
                for (int i = 0; i < infoList.Count; i++)
                {
                    if (infoList[i].type == 100)
                    {
                        rewardCurrency = infoList[i].value;
                        break;
                    }
                }
            }

            if (rewardCurrency > 0)
            {
                hasReward = true;
            }
        }

        // Each side's list holds at most one player and is empty when that side is missing.
        List<PlayerInfo> playerInfoList = new List<PlayerInfo>();
        if (warReport.attacker != null)
            playerInfoList.Add(GetPlayerInfo(warReport.attacker, warReport.attackerArmy, warReport.attackerBattle));

        List<PlayerInfo> defendPlayerInfoList = new List<PlayerInfo>();
        if (warReport.defencer != null)
            defendPlayerInfoList.Add(GetPlayerInfo(warReport.defencer, warReport.defencerArmy, warReport.defencerBattle));

        data.InitPVPCommon(isAttacker, isWinner, hasReward, rewardCurrency, playerInfoList, defendPlayerInfoList);

        if (data.Type == WarInfoType.PVPPlayerCombat)
        {
            Dictionary<eProperty, int> propertyList = new Dictionary<eProperty, int>();
            // Only non-zero cost entries are kept, keyed by their type as eProperty. Each type may
            // appear once, since Add throws on a repeat.
            if (warReport.cost != null && warReport.cost.finance != null && warReport.cost.finance.Count > 0)
            {
                List<Dragon.FinanceInfo> infoList = warReport.cost.finance;
                for (int i = 0; i < infoList.Count; i++)
                {
                    if (infoList[i].value != 0)
                    {
                        propertyList.Add((eProperty)infoList[i].type, infoList[i].value);
                    }
                }
            }

            int rewardPop = 0;
            // reward_rate is converted to an int before being passed as rewardPop.
            rewardPop = System.Convert.ToInt32(warReport.reward_rate);
            data.InitPVPPlayerCombat(propertyList, rewardPop);
        }
        else if (data.Type == WarInfoType.PVPResourceCombat)
        {
            // Mine combat stores the mine's resource type and level instead of costs.
            data.InitPVPResourceCombat((eProperty)warReport.resource_type, warReport.resource_level);
        }

        // Names are built last because they read the attacker, winner and resource fields set
        // above.
        SetWarInfoNames(data);
    }

    private void ReturnResourceCollection(Dragon.WarReport warReport, WarInfoData data)
    {
        // Collection reports store the level, resource type, collected amount and carried amount,
        // and then get their names.
        data.InitResourceCollection(warReport.resource_level, (eProperty)warReport.resource_type, warReport.resource_num, warReport.carry_num);

        SetWarInfoNames(data);
    }

    private PlayerInfo GetPlayerInfo(Dragon.WarPlayer player, List<Dragon.ArmyStatus> statusList, int fightValue)
    {
        // Each army status becomes a four-entry list in the order sent, dead, hurt, live, and
        // totalCount sums them in the same order; armies sending 10 and 5 give totalSend 15.
        // statusList must not be null, and each armyID may appear once because Dictionary.Add
        // throws on a repeat.
        string gcname = GameUtils.BytesToString(player.gcname);
        string nickname = GameUtils.BytesToString(player.nickname);
        Vector2 position = new Vector2(player.pos.x, player.pos.y);

        List<int> totalCount = new List<int>();

        Dictionary<int, List<int>> armyMilitaryDict = new Dictionary<int, List<int>>();
        int totalSend = 0;
        int totalDead = 0;
        int totalHurt = 0;
        int totalLive = 0;
        for (int i = 0; i < statusList.Count; i++)
        {
            List<int> m_armyMilitaryList = new List<int>();
            m_armyMilitaryList.Add(statusList[i].sendNum);
            m_armyMilitaryList.Add(statusList[i].deadNum);
            m_armyMilitaryList.Add(statusList[i].hurtNum);
            m_armyMilitaryList.Add(statusList[i].liveNum);
            totalSend += statusList[i].sendNum;
            totalDead += statusList[i].deadNum;
            totalHurt += statusList[i].hurtNum;
            totalLive += statusList[i].liveNum;

            armyMilitaryDict.Add(statusList[i].armyID, m_armyMilitaryList);
        }

        totalCount.Add(totalSend);
        totalCount.Add(totalDead);
        totalCount.Add(totalHurt);
        totalCount.Add(totalLive);

        return new PlayerInfo(gcname, nickname, fightValue, position, totalCount, armyMilitaryDict);
    }

    private void SetWarInfoNames(WarInfoData data)
    {
        string warName = string.Empty;
        string mailTitle = string.Empty;

        // For player combat, warName and mailTitle are the same localized attack or defence result
        // text.
        switch (data.Type)
        {
            case WarInfoType.PVPPlayerCombat:
                if (data.IsAttacker == true)
                {
                    if (data.IsWinner == true)
                    {
                        warName = LanguageManager.Instance.GetLanguage("ATTACK_SUCCESS");
                        mailTitle = warName;
                    }
                    else
                    {
                        warName = LanguageManager.Instance.GetLanguage("ATTACK_FAILURE");
                        mailTitle = warName;
                    }
                }
                else
                {
                    if (data.IsWinner == true)
                    {
                        warName = LanguageManager.Instance.GetLanguage("DEFENCE_SUCCESS");
                        mailTitle = warName;
                    }
                    else
                    {
                        warName = LanguageManager.Instance.GetLanguage("DEFENCE_FAILURE");
                        mailTitle = warName;
                    }
                }
                
                break;
            case WarInfoType.PVPResourceCombat:
                string resourceName = string.Empty;
                // The level text is appended with no space, so level 3 gives the mine name
                // directly followed by "Lv.3".
                string mineText = "Lv." + data.ResourceMineLevel;
                // Property types outside these five leave resourceName empty, so the titles keep
                // only their fixed parts.
                switch (data.PropertyType)
                {
                    case eProperty.Gold:
                        resourceName = LanguageManager.Instance.GetLanguage("2040101") + mineText;
                        break;
                    case eProperty.Wood:
                        resourceName = LanguageManager.Instance.GetLanguage("2011601") + mineText;
                        break;
                    case eProperty.Stone:
                        resourceName = LanguageManager.Instance.GetLanguage("2011801") + mineText;
                        break;
                    case eProperty.IronOre:
                        resourceName = LanguageManager.Instance.GetLanguage("2011901") + mineText;
                        break;
                    case eProperty.Currency:
                        resourceName = LanguageManager.Instance.GetLanguage("2040501") + mineText;
                        break;
                }

                if (data.IsAttacker == true)
                {
                    if (data.IsWinner == true)
                    {
                        warName = resourceName + " " + LanguageManager.Instance.GetLanguage("CAPTURE_WIN");
                    }
                    else
                    {
                        warName = resourceName + " " + LanguageManager.Instance.GetLanguage("CAPTURE_LOST");
                    }

                    // Mail titles for mine combat depend only on whether the player attacked, not
                    // on the result.
                    mailTitle = LanguageManager.Instance.GetLanguage("HEISTMINE") + " " + resourceName;
                }
                else
                {
                    if (data.IsWinner == true)
                    {
                        warName = resourceName + " " + LanguageManager.Instance.GetLanguage("DEFENCE_WIN");
                    }
                    else
                    {
                        warName = resourceName + " " + LanguageManager.Instance.GetLanguage("DEFENCE_LOST");
                    }

                    mailTitle = LanguageManager.Instance.GetLanguage("DEFENCEMINE") + " " + resourceName;
                }
                break;
            case WarInfoType.ResourceCollection:
                string numStr = MathUtil.SetDiamondNum(data.ResourceCollectionNum);
                string resourceDes = string.Empty;
                string resourceMineStr = "Lv." + data.ResourceMineLevel;
                // Here mailTitle is the mine name and level, while resourceDes names the collected
                // resource for warName.
                switch (data.PropertyType)
                {
                    case eProperty.Gold:
                        resourceDes = LanguageManager.Instance.GetLanguage("GOLD");
                        mailTitle = LanguageManager.Instance.GetLanguage("2040101") + resourceMineStr;
                        break;
                    case eProperty.Wood:
                        resourceDes = LanguageManager.Instance.GetLanguage("WOOD");
                        mailTitle = LanguageManager.Instance.GetLanguage("2011601") + resourceMineStr;
                        break;
                    case eProperty.Stone:
                        resourceDes = LanguageManager.Instance.GetLanguage("STONE");
                        mailTitle = LanguageManager.Instance.GetLanguage("2011801") + resourceMineStr;
                        break;
                    case eProperty.IronOre:
                        resourceDes = LanguageManager.Instance.GetLanguage("IRON");
                        mailTitle = LanguageManager.Instance.GetLanguage("2011901") + resourceMineStr;
                        break;
                    case eProperty.Currency:
                        resourceDes = LanguageManager.Instance.GetLanguage("2001000");
                        mailTitle = LanguageManager.Instance.GetLanguage("2040501") + resourceMineStr;
                        break;
                }

                // The localized COLLECT_RES text is used as a format string, with resourceDes as
                // argument 0 and the formatted amount as argument 1.
                warName = string.Format(LanguageManager.Instance.GetLanguage("COLLECT_RES"), resourceDes, numStr);
                break;
        }

        data.SetWarInfoNames(warName, mailTitle);
    }

    private WarInfoType GetWarInfoType(int type)
    {
        // Server types 1 to 4 map to the four kinds, and any other value falls back to
        // PVPPlayerCombat.
        WarInfoType m_warInfoType = WarInfoType.PVPPlayerCombat;
        switch (type)
        {
            case 1:
                m_warInfoType = WarInfoType.PVPPlayerCombat;
                break;
            case 2:
                m_warInfoType = WarInfoType.ResourceCollection;
                break;
            case 3:
                m_warInfoType = WarInfoType.PVPResourceCombat;
                break;
            case 4:
                m_warInfoType = WarInfoType.MonsterCombat;
                break;
        }

        return m_warInfoType;
    }
}
