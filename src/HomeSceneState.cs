using System;
using UnityEngine;

/// <summary>
/// The home scene state: the city's plots (ScenePos) with the player's buildings on them, the main
/// camera's SceneController over them, and the city HUD. The city is built behind the clouds of
/// ChangeSceneView, which then fade.
/// </summary>
public class HomeSceneState : IFSMState
{
    /// <summary>
    /// The camera looks down at this angle from this distance, within the zoom range; rect bounds
    /// the camera's x and z.
    /// </summary>
    private const float CameraAngle = 50f;
    private const float CameraDistance = 20f;
    private const float CameraMinDistance = 4f;
    private const float CameraMaxDistance = 30f;
    private const float ClickMaxDistance = 200f;
    /// <summary>
    /// A tap belongs to the nearest plot within this distance of where it meets the ground.
    /// </summary>
    private const float PlotRadius = 1.5f;
    private static readonly Vector4 CameraRect = new Vector4(-30f, -60f, 30f, 30f);

    private GameObject scene;
    private Transform touchCollider;
    private SceneController sceneCtl;
    private HomeBuildLogic homeBuildLogic;

    public void Enter(object data)
    {
        ChangeSceneManager.instance.animType = eChangeAnim.Stand;
        UIManager.Instance.ShowView<ChangeSceneView>("ChangeSceneView");
        Message.instance.Send(MsgCMD.ChangeSceneAnimation, (Action)CreateScene);
    }

    private void CreateScene()
    {
        // The state may have been left before the clouds came in: then they only fade.
        if (GameMain.instance.fsm.State == SceneState.Home && scene == null)
        {
            BuildScene();
        }
        ChangeSceneManager.instance.animType = eChangeAnim.Alpha;
        Message.instance.Send(MsgCMD.ChangeSceneAnimation, null);
    }

    private void BuildScene()
    {
        scene = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Scene/ScenePos"));
        scene.name = "ScenePos";
        touchCollider = scene.transform.FindChild("HomeTouchCollider");

        Camera camera = GameMain.MainCamera;
        Quaternion rotation = Quaternion.Euler(CameraAngle, 0, 0);
        camera.transform.rotation = rotation;
        camera.transform.position = rotation * Vector3.back * CameraDistance;
        sceneCtl = camera.gameObject.AddComponent<SceneController>();
        sceneCtl.SetCamera(camera, touchCollider, MouseEventCallBack, CameraMinDistance, CameraMaxDistance,
            1 << LayerMask.NameToLayer("Default"), ClickMaxDistance, CameraRect);
        sceneCtl.SetCameraPosition(false);
        GameMain.instance.SceneCtl = sceneCtl;

        homeBuildLogic = new HomeBuildLogic(sceneCtl);
        homeBuildLogic.InitGrid();
        homeBuildLogic.InitBuild();

        UIManager.Instance.ShowView<MainUIView>("MainUIView");
        UIManager.Instance.ShowView<ResourceTitleView>("ResourceTitleView");
    }

    /// <summary>
    /// A click is taken where it meets the ground: the building on the nearest plot, or the plot
    /// itself when it is empty.
    /// </summary>
    private void MouseEventCallBack(SceneController.MouseEvent type)
    {
        Vector3 point;
        if (type != SceneController.MouseEvent.Click || !MapUtils.GetClickPosition(GameMain.MainCamera, Input.mousePosition,
            out point, touchCollider.name, ClickMaxDistance, 1 << LayerMask.NameToLayer("Default")))
        {
            return;
        }
        GridData grid = null;
        float nearest = PlotRadius;
        foreach (GridData gridData in scene.GetComponentsInChildren<GridData>())
        {
            Vector3 offset = gridData.transform.position - point;
            offset.y = 0;
            if (offset.magnitude <= nearest)
            {
                nearest = offset.magnitude;
                grid = gridData;
            }
        }
        if (grid != null)
        {
            HomeBuild homeBuild = grid.GetComponentInChildren<HomeBuild>();
            homeBuildLogic.ClickBuild(homeBuild != null ? homeBuild.gameObject : grid.gameObject);
        }
    }

    public void Execute()
    {
    }

    public void Exit()
    {
        UIManager.Instance.HideView<MainUIView>("MainUIView");
        UIManager.Instance.HideView<ResourceTitleView>("ResourceTitleView");
        if (homeBuildLogic != null)
        {
            homeBuildLogic.Dispose();
            homeBuildLogic = null;
        }
        if (sceneCtl != null)
        {
            // Disabled at once: this frame may still reach its LateUpdate before the destroy.
            sceneCtl.enabled = false;
            sceneCtl.Dispose();
            GameObject.Destroy(sceneCtl);
            sceneCtl = null;
            GameMain.instance.SceneCtl = null;
        }
        if (scene != null)
        {
            GameObject.Destroy(scene);
            scene = null;
        }
    }
}
