/*
 * Bridges Unity code to the current Android activity. Awake caches the activity through the
 * UnityPlayer Java class, and the Call overloads invoke activity methods by name, with the string
 * constants naming those methods. The Get* methods each take a string and store it, either in this
 * component's public fields or in the shared databases. Clear disposes the Java handles, after
 * which Call has no object to invoke on.
 */
using UnityEngine;
using System;

public class ExtendManager : MonoBehaviour
{
    public static ExtendManager instance;

    public static string ANDROID_FUNC_LIKE = "GotoLike";
    public static string ANDROID_FUNC_GOTOMARKET = "GotoMarket";
    public static string ANDROID_FUNC_GETLOCALE_COUNTY = "getLocale";
    public static string ANDROID_FUNC_SHOW_NOTIFICATION = "ShowNotification";
    public static string ANDROID_FUNC_CLEAR_NOTIFICATION = "ClearNotifiction";
    public static string ANDROID_FUNC_REGISTRAR_GCM = "RegistrarGCM";
    public static string ANDROID_FUNC_INIT_THIRDPART_SDK = "InitThirdPartSDK";

    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    void Awake()
    {
        // The static instance is set here, so other scripts can use ExtendManager.instance only
        // after this component has awakened.
        instance = this;
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            // currentActivity is read once and reused by every Call.
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    public void Call(string methodName, params object[] args)
    {
        Debug.Log("call android " + methodName);
        // Arguments pass through as given, so the Java side must have a method with this name and
        // matching parameter types.
        jo.Call(methodName, args);
    }

    public T Call<T>(string methodName, params object[] args)
    {
        Debug.Log("Call<T> android " + methodName);
        T val = jo.Call<T>(methodName, args);
        return val;
    }

    public void Clear()
    {
        if (jo != null)
        {
            // Disposes the activity handle before the class handle and nulls both, so a second
            // Clear does nothing.
            jo.Dispose();
            jo = null;
        }
        if (jc != null)
        {
            jc.Dispose();
            jc = null;
        }
    }

    void GetKeyboardHeight(string data)
    {
        // int.Parse throws on text that is not a whole number, which leaves keyboardHeight
        // unchanged.
        DatabaseManager.ChatDatabase.keyboardHeight = int.Parse(data);
        Debug.Log("keyboardHeight=" + data);
    }
    
    /// <summary>
    /// These values equal the names of the handler methods below.
    /// </summary>
    public const String ANDROID_DeviceId = "GetDeviceId";
    public const String ANDROID_SystemSoftware = "GetSystemSoftware";
    public const String ANDROID_SystemHardware = "GetSystemHardware";
    public const String ANDROID_TelecomOper = "GetTelecomOper";
    public const String ANDROID_Network = "GetNetwork";
    public const String ANDROID_Density = "GetDensity";
    public const String ANDROID_Mac = "GetMac";
    
    void GetDeviceId(string data)
    {
        // The text is passed through GameUtils.Replace with ':' and '_' before it is stored; the
        // log shows the raw text.
        DatabaseManager.PlayerDatabase.deviceId = GameUtils.Replace(data, ":", "_");
        Debug.Log("deviceId=" + data);
    }
    
    public String systemSoftware = String.Empty;
    public String systemHardware = String.Empty;
    public String telecomOper = String.Empty;
    public String network = String.Empty;
    public String density = String.Empty;
    public String mac = String.Empty;

    public void GetSystemSoftware(string data)
    {
        systemSoftware = data;
        Debug.Log("systemSoftware=" + data);
    }

    public void GetSystemHardware(string data)
    {
        systemHardware = data;
        Debug.Log("systemHardware=" + data);
    }

    public void GetTelecomOper(string data)
    {
        telecomOper = data;
        Debug.Log("telecomOper=" + data);
    }

    public void GetNetwork(string data)
    {
        network = data;
        Debug.Log("network=" + data);
    }

    public void GetDensity(string data)
    {
        density = data;
        Debug.Log("density=" + data);
    }

    public void GetMac(string data)
    {
        mac = data;
        Debug.Log("mac=" + data);
    }
}
