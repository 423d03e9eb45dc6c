/*
 * Boots the game from a persistent root object and then pumps the shared managers every frame.
 * Awake sets screen and frame-rate options, initialises the managers, adds helper components, asks
 * the native layer for device details, starts third-party SDKs and begins a chain of asynchronous
 * loads. Each load callback starts the next: the Resource list, then UIManifest, then ResGroup,
 * then the NeedRes group. After the last one, the logic objects and the scene FSM are created and
 * the Login state is entered. Android messages arrive as comma-separated strings and are
 * dispatched by their first field.
 */
using System;
using UnityEngine;
using System.IO;

public class GameMain : MonoBehaviour
{
    public static GameMain instance;
    public static bool isRelease = true;
    public static int designWidth = 640;
    public static int designHeight = 960;
    public static int deviceHeight;
    private static Camera mainCamera;
    private SceneController sceneCtl;
    public FSM fsm;
    private JumpLogic jumpLogic;
    public ConnectServerLogic connectLogic;

    void Awake()
    {
        instance = this;

        DontDestroyOnLoad(gameObject);
        // A negative sleep timeout keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = -1;
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Application.targetFrameRate = 30;
        // Reads UIManager.UICamera, so the UI camera must exist when this object wakes.
        deviceHeight = (int)(Screen.height * UIManager.UICamera.orthographicSize);

        LanguageManager.Instance.Init();
        HttpManager.instance.Init(transform);
        LoadManager.instance.Init(transform);
        SoundManager.instance.Init(transform);

        // InitComponent runs before the native calls below because it is what adds the
        // ExtendManager component.
        InitComponent();

        ExtendManager.instance.Call("GetDeviceId");
        ExtendManager.instance.Call("GetSystemSoftware");
        ExtendManager.instance.Call("GetSystemHardware");
        ExtendManager.instance.Call("GetTelecomOper");
        ExtendManager.instance.Call("GetNetwork");
        ExtendManager.instance.Call("GetDensity");
        ExtendManager.instance.Call("GetMac");
        InitThirdSDK();

        InitLoad();

        InitMusic();
    }

    private void InitMusic()
    {
        // A stored 0 means enabled. GetInt also returns 0 for a key that was never saved, so music
        // and sound start on at first launch.
        SoundManager.instance.IsMusic = PlayerPrefs.GetInt("music") == 0;
        SoundManager.instance.IsSound = PlayerPrefs.GetInt("sound") == 0;
    }

    private void Update()
    {
        // Managers are updated in this fixed order each frame, with timers first.
        TimerManager.instance.Update();
        WaitManager.instance.Update();
        HttpManager.instance.Update();
        LoadManager.instance.Update();
        Client.Instance.Update();
        SoundManager.instance.Update();
        ParticleManager.instance.Update();
    }

    void OnApplicationPause(bool paused)
    {
        Debug.Log("OnApplicationPause=" + paused);

        // Going to the background pauses both audio channels and rebuilds the local notifications;
        // returning only resumes audio.
        if (paused == true)
        {
            SoundManager.instance.Pause(SoundType.Music);
            SoundManager.instance.Pause(SoundType.Sound);
            LocalNotifactionManager.instance.ClearNotification();
            LocalNotifactionManager.instance.SendUserLocalNotifaction();
        }
        else
        {
            SoundManager.instance.Play(SoundType.Music);
            SoundManager.instance.Play(SoundType.Sound);
        }
    }

    private void InitThirdSDK()
    {
        // Bugly crash reporting and the native third-party init run only in release builds, while
        // FBInit always runs.
        if (isRelease)
        {
            BuglyAgent.ConfigDebugMode(false);
            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();

            ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_INIT_THIRDPART_SDK);
        }

        Singleton<PlatformSDKManager>.Instance.FBInit();
    }

    public static Camera MainCamera
    {
        get {

            // The camera is found by tag once and cached. A destroyed camera compares equal to
            // null in Unity, so the lookup runs again after it is gone.
            if (mainCamera == null)
            {
                mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
            }
            return mainCamera;
        }
    }

    public SceneController SceneCtl
    {
        get { return sceneCtl; }
        set { sceneCtl = value; }
    }

    private void InitComponent()
    {
        GameObject go = gameObject;

        // 本機通知
        go.AddComponent<LocalNotifactionManager>();

        // 原生插件
        go.AddComponent<ExtendManager>();

        go.AddComponent<ChangeSceneManager>();

        // The log viewer and FPS display are added only in non-release builds.
        if (isRelease == false)
        {
            go.AddComponent<InGameLog>();
            go.AddComponent<FPS>();
        }
    }

    private void InitLoad()
    {
        UIManager.Instance.ShowView(WindowName.LoadingView);

        ResourceVO vo = new ResourceVO();
        vo.id = "Resource";
        vo.path = string.Empty;
        vo.extension = ".txt";
        ResourceManager.instance.Add(vo);

        string uri = FileUtils.PersistentDataPath(vo.fullId, false);
        // A copy in the persistent data path takes priority over the one bundled in streaming
        // assets.
        if (File.Exists(uri) == true)
        {
            vo.pathType = LoadPathType.PersistentDataPath;
        }
        else
        {
            vo.pathType = LoadPathType.StreamingAssetsPath;
        }
        LoadManager.instance.Load(vo, LoadResourceCallBack, false);
    }

    private void LoadResourceCallBack()
    {
        ResourceManager.instance.Init();

        LoadUpdateCallBack();
    }

    private void LoadUpdateCallBack()
    {
        LoadManager.instance.Load("UIManifest", LoadManifestCallBack, false);
    }

    private void LoadManifestCallBack()
    {
        ResourceManager.instance.InitManifest();

        LoadManager.instance.Load("ResGroup", LoadResGroupCallBack, false);        
    }

    private void LoadResGroupCallBack()
    {
        LoadManager.instance.SetResGroup();

        LoadManager.instance.LoadGroup("NeedRes", LoadNeedResCallBack, true);
    }

    private void LoadNeedResCallBack()
    {
        // The logic objects are created before the FSM so they exist when the Login state's Enter
        // runs.
        InitLogic();
        InitFSM();
    }

    private void InitFSM()
    {
        fsm = new FSM(null);
        fsm.Add(SceneState.Login, typeof(LoginSceneState));
        fsm.Add(SceneState.Home, typeof(HomeSceneState));
        fsm.Add(SceneState.Map, typeof(MapSceneState));
        // State starts at 0, so this assignment differs from it and enters Login, passing the
        // FSM's null data.
        fsm.State = SceneState.Login;
    }

    private void InitLogic()
    {
        jumpLogic = new JumpLogic();
        connectLogic = new ConnectServerLogic();
    }

    public void RecieveAndroidMessage(string message)
	{
		Debug.Log("android message:" + message);
        // Field 0 names the event and the rest are its arguments; for example, "gcmid,abc" sends
        // "abc" as the GCM id. Each event expects at least the number of fields read in its branch
        // below.
        string[] infos = message.Split(',');
        if (infos[0] == "GooglePurchaseSuccess")
        {
            string signature = infos[1];
            string purchaseData = infos[2];
            string json = infos[3];
            Singleton<PlatformSDKManager>.Instance.GooglePurchaseSuccessCallback(signature, purchaseData, json);            
        }

        if (infos[0] == "GoogleConsumeSuccess")
        {
            string json = infos[1];
            string purchaseToken = infos[2];
            string productId = infos[3];
            string receipt = infos[4];
            // The callback takes productId before purchaseToken, the reverse of their field order
            // in the message.
            Singleton<PlatformSDKManager>.Instance.GoogleConsumeSuccessCallback(json, productId, purchaseToken, receipt);
        }

        if (infos[0] == "GooglePurchaseFailed")
        {
            string productId = infos[1];
            Singleton<PlatformSDKManager>.Instance.GooglePurchaseFailedCallback(productId);
        }
        
        // The two init strings are matched exactly, spaces included, and only set the static setup
        // flag.
        if (infos[0] =="Google Play Init Failed")
        {
            PlatformSDKManager.isGooglePlaySetupSuccess = false;
        }
        if (infos[0] == "Google Play Init Success")
        {
            PlatformSDKManager.isGooglePlaySetupSuccess = true;
        }
        if (infos[0] == "gcmid")
        {
            string gcmId = infos[1];
            Client.Instance.ClientSender.SendGCMId(gcmId);
        }
    }
}
