// Stand-in for the Bugly crash-report SDK (BuglyAgent): there is no report server here, so it records the
// settings the game gives it and writes crashes (unhandled exceptions) to standard error instead of uploading them.
using System;

public static class BuglyAgent
{
    public static bool DebugMode { get; private set; }
    public static string AppId { get; private set; }
    public static string UserId { get; private set; }
    public static bool ExceptionHandlerEnabled { get; private set; }

    public static void ConfigDebugMode(bool enable)
    {
        DebugMode = enable;
    }

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
        if (DebugMode) Console.Error.WriteLine("[Bugly] init " + appId);
    }

    public static void EnableExceptionHandler()
    {
        if (ExceptionHandlerEnabled) return;
        ExceptionHandlerEnabled = true;
        AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            Console.Error.WriteLine("[Bugly] crash (app " + AppId + ", user " + UserId + "): " + e.ExceptionObject);
    }

    public static void SetUserId(string userId)
    {
        UserId = userId;
        if (DebugMode) Console.Error.WriteLine("[Bugly] user " + userId);
    }
}
