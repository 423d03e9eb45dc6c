using System;

/// <summary>
/// Jumps (MsgCMD.Jump) from tasks, conditions, chat and reports: to a building or an empty plot of
/// a building type in the city, or to a position on the world map.
/// </summary>
public class JumpLogic : IMessage
{
    public JumpLogic()
    {
        Message.instance.Add(MsgCMD.Jump, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        JumpType type = (JumpType)data[0];
        if (type == JumpType.MapPos)
        {
            GameMain.instance.fsm.State = SceneState.Map;
            // The coordinates come as text (chat links, tasks) or as numbers (reports).
            Message.instance.Send(MsgCMD.MapJumpPos, Convert.ToInt32(data[1]), Convert.ToInt32(data[2]));
            return;
        }

        GameMain.instance.fsm.State = SceneState.Home;
        // HomeBuildLogic reads the building type as an int.
        int buildingType = Convert.ToInt32(data[1]);
        if (type == JumpType.Building)
            Message.instance.Send(MsgConst.JUMP_BUILD, buildingType, data.Length > 2 && (bool)data[2]);
        else
            Message.instance.Send(MsgConst.JUMP_GRID, buildingType);
    }
}
