/*
 * Turns a tap on the world map into a list of eMapOperate buttons and carries out the one pressed.
 * SetPosition and SetArmy each store their target, clear the other one, hide the move-city pop-up,
 * show MapOperateView and send it the list along with OnOperate. OnOperate reads whichever target
 * was stored last, so it depends on the latest SetPosition or SetArmy call. Most choices open a
 * view and send it the stored tile or march; recall and collect-back send a request to call the
 * march back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What can be done to a tapped map tile or march: picks the buttons of MapOperateView (2106 for a
/// tile, 2107 for a march) and carries out the one chosen.
/// </summary>
public class MapOperate
{
    private MapData mapData;
    private BattleData battleData;

    /// <summary>
    /// A tile was tapped: a castle (own, or another's) or a resource point (free, held by the player,
    /// or held by another).
    /// </summary>
    public void SetPosition(MapData md)
    {
        mapData = md;
        // Cleared so a march tapped earlier does not carry over; only the player's own resource
        // tile sets it again.
        battleData = null;
        List<eMapOperate> list = new List<eMapOperate>();
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        if (md.type == eMapType.User)
        {
            list.Add(eMapOperate.LordDetails);
            // The player's own castle offers only LordDetails; any other castle adds Investigation
            // and Attack.
            if (md.mapUser.uid != uid)
            {
                list.Add(eMapOperate.Investigation);
                list.Add(eMapOperate.Attack);
            }
        }
        else if (md.type == eMapType.Resource)
        {
            if (md.mapRes.uid == uid)
            {
                // Null when no Collect march ends at this cell; CollectBack then does nothing.
                battleData = GetCollectMarch(md.posX, md.posY);
                list.Add(eMapOperate.CollectDetails);
                list.Add(eMapOperate.CollectBack);
            }
            else if (md.mapRes.uid > 0)
            {
                list.Add(eMapOperate.Explain);
                list.Add(eMapOperate.Investigation);
                list.Add(eMapOperate.Capture);
            }
            else
            {
                list.Add(eMapOperate.Explain);
                list.Add(eMapOperate.Collect);
            }
        }
        float x, y;
        MapUtils.GridToWorld(md.posX, md.posY, out x, out y);
        UIManager.Instance.HideView(WindowName.MapMoveCityView);
        UIManager.Instance.ShowView(WindowName.MapOperateView);
        // The world point of the cell, at height 0, goes with the tile, the list and the callback.
        Message.instance.Send(MsgCMD.MapOperateData, md, new Vector3(x, 0, y), list, (Action<eMapOperate>)OnOperate);
    }

    /// <summary>
    /// A march was tapped: its details for anyone; speed-up and recall for the player's own march on
    /// its way.
    /// </summary>
    public void SetArmy(MapArmy army)
    {
        // Cleared, so only choices that read battleData apply to a march.
        mapData = null;
        battleData = army.battleData;
        List<eMapOperate> list = new List<eMapOperate>();
        list.Add(eMapOperate.Details);
        // Acc is offered on the way out and on the way back, but Recall only while the march is
        // out (Battle).
        if (battleData.attacker == DatabaseManager.PlayerDatabase.Player.uid)
        {
            list.Add(eMapOperate.Acc);
            if (battleData.type == BattleState.Battle)
            {
                list.Add(eMapOperate.Recall);
            }
        }
        UIManager.Instance.HideView(WindowName.MapMoveCityView);
        UIManager.Instance.ShowView(WindowName.MapOperateView);
        Message.instance.Send(MsgCMD.MapOperateArmy, army, list, (Action<eMapOperate>)OnOperate);
    }

    private BattleData GetCollectMarch(int x, int y)
    {
        // Returns the first Collect march found whose end cell matches, so the order of GetQueues
        // decides between several.
        foreach (BattleData data in DatabaseManager.BattleDatabase.GetQueues())
        {
            if (data.type == BattleState.Collect && data.endX == x && data.endY == y)
            {
                return data;
            }
        }
        return null;
    }

    private void OnOperate(eMapOperate operate)
    {
        // The operate pop-up closes before any next view opens.
        UIManager.Instance.HideView(WindowName.MapOperateView);
        switch (operate)
        {
            case eMapOperate.Explain:
                Show(WindowName.MapResExplainView, MsgCMD.MapResExplain, mapData);
                break;
            case eMapOperate.CollectDetails:
                Show(WindowName.MapResCollectView, MsgCMD.MapResCollect, mapData);
                break;
            case eMapOperate.Investigation:
                Show(WindowName.SpyView, MsgCMD.OpenSpyView, mapData);
                break;
            case eMapOperate.Collect:
            // Collect, Attack and Capture all open BattleView with the same tile; the view tells
            // them apart from the tile.
            case eMapOperate.Attack:
            case eMapOperate.Capture:
                Show(WindowName.BattleView, MsgCMD.Battle, mapData);
                break;
            case eMapOperate.LordDetails:
                UIManager.Instance.ShowView("OtherThaneDetailView");
                // The owner's uid comes from the stored castle tile; LordDetails is offered only
                // for castles.
                Client.Instance.ClientSender.SendQueryLordInfo(mapData.mapUser.uid);
                break;
            case eMapOperate.Details:
                Show(WindowName.BattleDetailsView, MsgCMD.BattleReqsDetails, battleData);
                break;
            case eMapOperate.Acc:
                Show(WindowName.BattleAccView, MsgCMD.BattleAcc, battleData);
                break;
            case eMapOperate.Recall:
            case eMapOperate.CollectBack:
                // battleData is null for an own resource tile that has no matching Collect march.
                if (battleData != null)
                {
                    Client.Instance.ClientSender.SendCallBackMarch(battleData.gfbID);
                }
                break;
        }
    }

    private static void Show(string view, int cmd, object data)
    {
        // The view is shown before its data is sent, the order a view needs when it subscribes in
        // Enable, as MapMoveCityView does.
        UIManager.Instance.ShowView(view);
        Message.instance.Send(cmd, data);
    }
}
