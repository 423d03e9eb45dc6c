using Dragon;
using UnityEngine;

/// <summary>
/// Connects to the game server and logs the player in: 1001 checks the account (the Facebook
/// openid after a switch, otherwise the device id) and registers it when the server does not know
/// it; 1002 then logs in to the game with the openid the server gave.
/// </summary>
public class ConnectServerLogic
{
    private string account;

    public void Connect()
    {
        Client.Instance.Connect(OnConnect);
    }

    private void OnConnect(ConnectState state)
    {
        if (state == ConnectState.Connected || state == ConnectState.ReConnected)
        {
            account = PlayerPrefs.GetInt("accountType") == (int)AccountType.FB ? PlayerPrefs.GetString("fbOpenid") : DatabaseManager.PlayerDatabase.deviceId;
            Client.Instance.ClientSender.Login(account, string.Empty);
        }
        else
        {
            Debug.LogError("connect server failed: " + state);
        }
    }

    /// <summary>The server does not know the account: register it.</summary>
    public void Register()
    {
        Client.Instance.ClientSender.RegisterGame(account, string.Empty);
    }

    /// <summary>The account is known: log in to the game with its openid.</summary>
    public void RegisterComplete(string openid)
    {
        ExtendManager device = ExtendManager.instance;
        HardwareInfo hardware = new HardwareInfo();
        hardware.ClientVersion = Application.version;
        hardware.SystemSoftware = device.systemSoftware;
        hardware.SystemHardware = device.systemHardware;
        hardware.TelecomOper = device.telecomOper;
        hardware.Network = device.network;
        hardware.ScreenWidth = Screen.width;
        hardware.ScreenHight = Screen.height;
        hardware.Density = device.density;
        hardware.UUID = DatabaseManager.PlayerDatabase.deviceId ?? string.Empty;
        hardware.CpuHardware = device.mac;
        Client.Instance.ClientSender.SendGameInfoRequest(openid, Application.version, PlayerPrefs.GetInt("accountType"), LanguageManager.Instance.language, hardware);
    }

    /// <summary>The game login was answered; the account check is over.</summary>
    public void Clear()
    {
        account = null;
    }

    /// <summary>Starts again from the login: the game's data and screens go, and the connection is made anew.</summary>
    public void ReLogin()
    {
        Client.Instance.Close();
        DatabaseManager.Clear();
        UIManager.Instance.DestroyAllView();
        GameMain.instance.fsm.State = SceneState.Login;
    }

    /// <summary>The account logged in on another device: this one is closed until the player logs in again.</summary>
    public void OtherLogin()
    {
        Client.Instance.Close();
        UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"), LanguageManager.Instance.GetLanguage("OTHER_LOGIN"), LanguageManager.Instance.GetLanguage("OK"), ReLogin, false);
    }

    /// <summary>The client is older than the server allows: the store page is opened for the update.</summary>
    public void UpdateVersion()
    {
        UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"), LanguageManager.Instance.GetLanguage("VERSION_LOW"), LanguageManager.Instance.GetLanguage("OK"), () => ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_GOTOMARKET), false);
    }
}
