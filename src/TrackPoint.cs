/*
 * Binds one red-point GameObject, with an optional count label, to a point type. Show draws the
 * current count and subscribes to red-point updates, and each update rereads the count from
 * TrackPointDatabase. Close removes the subscription.
 */
using UnityEngine;
// 红点计数
public class TrackPoint : IMessage
{
    private ePointType pointType;
    private GameObject go;
    private UILabel mLabShow;

    public TrackPoint(ePointType type, GameObject go, UILabel show)
    {
        this.pointType = type;
        this.go = go;
        this.mLabShow = show;
    }

    // 消息
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)Msg.MSG_DATABASE_RED_POINT_UPDATE)
        {
            ResetPoint();
        }
    }

    // 显示
    public void Show()
    {
        ResetPoint();
        Message.instance.Add((int)Msg.MSG_DATABASE_RED_POINT_UPDATE, this);
    }

    // 隐藏
    public void Close()
    {
        Message.instance.Remove((int)Msg.MSG_DATABASE_RED_POINT_UPDATE, this);
    }

    // 重新设置
    private void ResetPoint()
    {
        int num = DatabaseManager.TrackPointDatabase.GetPoint(pointType);
        // The point is hidden at 0 and the label shows the raw count.
        go.SetActive(num > 0);
        if (mLabShow != null)
        {
            mLabShow.text = num.ToString();
        }
    }
}
