/*
 * Anchors a pop-up over one world-map cell and sends a request to move the castle there or rebuild
 * it. Enable subscribes to MapMoveCity and CameraChange and Dormancy unsubscribes, so the view
 * hears them only while shown. A MapMoveCity message brings the cell, which SetData stores, labels
 * and turns into a world point; every message also rescales the pop-up. MapDatabase.isExile picks
 * both the button text and the request sent.
 */
using UnityEngine;

/// <summary>
/// Pop-up over an empty map tile (2108 brings its cell): moves the player's castle there, or, after
/// the castle was destroyed, builds it again.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary)]
public class MapMoveCityView : View, IMessage
{
    /// <summary>
    /// Holds the world point of the chosen cell at height 0, set in SetData.
    /// </summary>
    private FollowPosition followPos;
    private UILabel posLab;
    private UILabel moveLab;
    /// <summary>
    /// The cell last set by a MapMoveCity message, sent with the move request.
    /// </summary>
    private int posX;
    private int posY;

    protected override void Start()
    {
        followPos = mUIPrefab.GetComponent<FollowPosition>();
        posLab = GetChild("Frame/Position/Label").GetComponent<UILabel>();
        moveLab = GetChild("Frame/Btn_Move/Label").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Frame/Btn_Move")).onClick = OnClickMove;
        UIEventListener.Get(GetChild("Frame/Btn_Cancel")).onClick = OnClickCancel;
    }

    protected override void Enable()
    {
        Message.instance.Add(MsgCMD.MapMoveCity, this);
        Message.instance.Add(MsgCMD.CameraChange, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MsgCMD.MapMoveCity, this);
        Message.instance.Remove(MsgCMD.CameraChange, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.MapMoveCity)
        {
            // Both values are unboxed as int, so the message must carry boxed ints for x and y.
            SetData((int)data[0], (int)data[1]);
        }
        // Runs for camera changes too, so the pop-up follows the zoom of the scene controller.
        mUIPrefab.transform.localScale = Vector3.one * GameMain.instance.SceneCtl.GetScale();
    }

    private void SetData(int gx, int gy)
    {
        posX = gx;
        posY = gy;
        posLab.text = "X:" + gx + " Y:" + gy;
        moveLab.text = LanguageManager.Instance.GetLanguage(DatabaseManager.MapDatabase.isExile ? "MapRebuildCity" : "MapMoveCity");
        float x, y;
        MapUtils.GridToWorld(gx, gy, out x, out y);
        followPos.position = new Vector3(x, 0, y);
        // The pop-up is placed once here, from the world point of the cell.
        mUIPrefab.transform.position = GameUtils.World2UIPosition(followPos.position);
    }

    private void OnClickMove(GameObject go)
    {
        // A destroyed castle is built again where the server puts it; the tile is not sent.
        if (DatabaseManager.MapDatabase.isExile)
        {
            Client.Instance.ClientSender.SendRebuildCity();
        }
        else
        {
            Client.Instance.ClientSender.SendMoveCity(posX, posY);
        }
        // The view closes at once, without waiting for the reply.
        UIManager.Instance.HideView(WindowName.MapMoveCityView);
    }

    private void OnClickCancel(GameObject go)
    {
        UIManager.Instance.HideView(WindowName.MapMoveCityView);
    }
}
