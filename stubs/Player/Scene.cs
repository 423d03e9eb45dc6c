// Stand-in for the Unity player's part: what the engine does for the game's first scene, and no more.
// It creates the main camera, the UI camera and the UI root with their tags, then the GameMain object, which
// also carries the scene's debug console (DebugCommand).
using UnityEngine;

public static class Scene
{
    public static GameMain Setup()
    {
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();

        GameObject uiRoot = new GameObject("UIRoot");
        uiRoot.tag = "UIRoot";
        uiRoot.layer = LayerMask.NameToLayer("UI");
        uiRoot.AddComponent<UIRoot>();

        GameObject uiCamera = new GameObject("Camera");
        uiCamera.tag = "UICamera";
        uiCamera.transform.parent = uiRoot.transform;
        // NGUI draws with an orthographic camera; UIManager then sizes it to the screen.
        uiCamera.AddComponent<Camera>().orthographic = true;
        uiCamera.AddComponent<UICamera>();

        GameObject main = new GameObject("GameMain");
        main.AddComponent<DebugCommand>();
        return main.AddComponent<GameMain>();
    }
}
