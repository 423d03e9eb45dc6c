using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The map scene state: the world map around the player's castle. It builds the map pieces and the
/// camera, asks the server for the cells around the camera's centre (2501) whenever the centre leaves
/// the part asked for, shows the tiles and marches, and sends taps to the tiles and marches.
/// </summary>
public class MapSceneState : IFSMState, IMessage
{
    /// Cells asked for on each side of the centre; a new query goes out when the centre has moved
    /// half of it from the last one.
    public const int QueryRange = 12;
    private const float CameraAngle = 50f;
    private const float CameraDistance = 7.5f;

    private GameObject scene;
    private Transform touchPlane;
    private Transform container;
    private SceneController sceneCtl;
    private MapOperate mapOperate;
    private MapGridLogic mapGridLogic;
    private MapLineLogic mapLineLogic;
    private Dictionary<string, MapArmy> armyDic = new Dictionary<string, MapArmy>();
    private List<string> lines = new List<string>();
    private int queryX;
    private int queryY;

    public void Enter(object data)
    {
        scene = Object.Instantiate(Resources.Load("Prefabs/Map/MapScene")) as GameObject;
        scene.name = "MapScene";
        touchPlane = scene.transform.FindChild("MapTouchPlane");
        container = scene.transform.FindChild("Container");

        // SceneController takes the camera's distance from the map's origin as its start distance.
        Camera camera = GameMain.MainCamera;
        camera.transform.rotation = Quaternion.Euler(CameraAngle, 0, 0);
        camera.transform.position = camera.transform.rotation * Vector3.back * CameraDistance;
        sceneCtl = camera.gameObject.AddComponent<SceneController>();
        sceneCtl.SetCamera(camera, touchPlane, OnMouse, 4f, 8f, 0, 100f, new Vector4(-0.5f, -605f, 599.5f, 0f));
        GameMain.instance.SceneCtl = sceneCtl;

        mapOperate = new MapOperate();
        mapGridLogic = new MapGridLogic(sceneCtl, mapOperate, container);
        mapLineLogic = new MapLineLogic(container);

        Message.instance.Add(MsgCMD.CameraChange, this);
        Message.instance.Add((int)GameCmd.NOTIFICATION_MAP_UPDATE, this);
        Message.instance.Add((int)GameCmd.NOTIFICATION_MAP_ARMY_CHECK, this);
        Message.instance.Add(MsgCMD.MapCenterPos, this);
        Message.instance.Add(MsgCMD.MapJumpPos, this);

        UIManager.Instance.ShowView(WindowName.MainUIView);
        // Far from any cell, so the first centring asks for the map.
        queryX = queryY = -QueryRange;
        Player player = DatabaseManager.PlayerDatabase.Player;
        CentreOn(player.posX, player.posY);
    }

    public void Execute()
    {
    }

    public void Exit()
    {
        Message.instance.Remove(MsgCMD.CameraChange, this);
        Message.instance.Remove((int)GameCmd.NOTIFICATION_MAP_UPDATE, this);
        Message.instance.Remove((int)GameCmd.NOTIFICATION_MAP_ARMY_CHECK, this);
        Message.instance.Remove(MsgCMD.MapCenterPos, this);
        Message.instance.Remove(MsgCMD.MapJumpPos, this);
        UIManager.Instance.HideView(WindowName.MapOperateView);
        UIManager.Instance.HideView(WindowName.MapMoveCityView);
        Client.Instance.ClientSender.SendLeaveMap();

        mapGridLogic.Dispose();
        mapLineLogic.Dispose();
        armyDic.Clear();
        // Disabled at once, as this frame may still run its LateUpdate.
        sceneCtl.Dispose();
        sceneCtl.enabled = false;
        Object.Destroy(sceneCtl);
        GameMain.instance.SceneCtl = null;
        Object.Destroy(scene);
        mapGridLogic = null;
        mapLineLogic = null;
        sceneCtl = null;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MsgCMD.CameraChange:
            case (int)GameCmd.NOTIFICATION_MAP_UPDATE:
                mapGridLogic.SetGrid();
                break;
            case (int)GameCmd.NOTIFICATION_MAP_ARMY_CHECK:
                SetArmys();
                break;
            case MsgCMD.MapCenterPos:
                int cx = (int)data[0], cy = (int)data[1];
                if (Mathf.Abs(cx - queryX) > QueryRange / 2 || Mathf.Abs(cy - queryY) > QueryRange / 2)
                {
                    Query(cx, cy);
                }
                break;
            case MsgCMD.MapJumpPos:
                CentreOn((int)data[0], (int)data[1]);
                break;
        }
    }

    /// <summary>
    /// Puts the camera over a cell at once.
    /// </summary>
    public void CentreOn(int gx, int gy)
    {
        float x, y;
        MapUtils.GridToWorld(gx, gy, out x, out y);
        sceneCtl.Point = new Vector3(x, 0, y);
        sceneCtl.SetCameraPosition(false);
    }

    /// <summary>
    /// Asks for the cells around (cx, cy); march lines are drawn in that part only.
    /// </summary>
    private void Query(int cx, int cy)
    {
        queryX = cx;
        queryY = cy;
        Position start = new Position { x = Mathf.Max(cx - QueryRange, 0), y = Mathf.Max(cy - QueryRange, 0) };
        Position end = new Position { x = Mathf.Min(cx + QueryRange, 599), y = Mathf.Min(cy + QueryRange, 599) };
        float half = MapUtils.cellSize / 2;
        MapUtils.GridToWorld(start.x, start.y, out MapUtils.rectLeftTopX, out MapUtils.rectLeftTopY);
        MapUtils.GridToWorld(end.x, end.y, out MapUtils.rectRightBottomX, out MapUtils.rectRightBottomY);
        MapUtils.rectLeftTopX -= half;
        MapUtils.rectLeftTopY += half;
        MapUtils.rectRightBottomX += half;
        MapUtils.rectRightBottomY -= half;
        Client.Instance.ClientSender.SendQueryMapInfo(start, end, new Position { x = cx, y = cy });
        SetArmys();
    }

    /// <summary>
    /// Every march on its way out or back gets its army and its line on the map; troops gathering at a
    /// field are shown by the field.
    /// </summary>
    private void SetArmys()
    {
        List<BattleData> battles = DatabaseManager.BattleDatabase.GetBattleDatas();
        mapLineLogic.GetLines(ref lines);
        List<string> armys = new List<string>(armyDic.Keys);
        MapArmy army;
        for (int i = 0; i < battles.Count; i++)
        {
            BattleData battle = battles[i];
            if (battle.type != BattleState.Battle && battle.type != BattleState.Back)
            {
                continue;
            }
            mapLineLogic.SetLine(battle);
            lines.Remove(battle.gfbID);
            if (armyDic.TryGetValue(battle.gfbID, out army))
            {
                army.SetData(battle);
                armys.Remove(battle.gfbID);
            }
            else
            {
                armyDic.Add(battle.gfbID, MapArmy.Create(battle, container));
            }
        }
        for (int i = 0; i < lines.Count; i++)
        {
            mapLineLogic.RemoveLine(lines[i]);
        }
        for (int i = 0; i < armys.Count; i++)
        {
            Object.Destroy(armyDic[armys[i]].gameObject);
            armyDic.Remove(armys[i]);
        }
    }

    private void OnMouse(SceneController.MouseEvent type)
    {
        if (type == SceneController.MouseEvent.Move)
        {
            UIManager.Instance.HideView(WindowName.MapOperateView);
            UIManager.Instance.HideView(WindowName.MapMoveCityView);
        }
        else if (type == SceneController.MouseEvent.Click)
        {
            Vector3 hit;
            if (MapUtils.GetClickPosition(GameMain.MainCamera, Input.mousePosition, out hit, touchPlane.name, 100f, 0))
            {
                // A march under the tap comes before the tile it walks over.
                foreach (MapArmy army in armyDic.Values)
                {
                    Vector3 d = army.transform.position - hit;
                    if (d.x * d.x + d.z * d.z < 0.16f)
                    {
                        mapOperate.SetArmy(army);
                        return;
                    }
                }
                int gx, gy;
                MapUtils.WorldToGrid(hit.x, hit.z, out gx, out gy);
                mapGridLogic.ClickGrid(gx, gy);
            }
        }
    }
}
