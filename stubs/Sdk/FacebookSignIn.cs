// Stand-in for the Facebook SDK's sign-in: there is no Facebook here. A sign-in gives the user id of the setting
// FACEBOOK_USER_ID (an environment variable), or the one a test's own call has set in SignedInUserId; with neither,
// nobody is signed in and a sign-in answers "not signed in" (no user id).
using System;

public static class FacebookSignIn
{
    /// <summary>The Facebook user id a sign-in gives; null (FACEBOOK_USER_ID unset): the player is not signed in.</summary>
    public static string SignedInUserId = Environment.GetEnvironmentVariable("FACEBOOK_USER_ID");

    public static bool IsInitialized { get; private set; }

    public static void Init()
    {
        IsInitialized = true;
    }

    /// <summary>Asks the player to sign in; callback gets the user id, or null when nobody signed in.</summary>
    public static void LogIn(Action<string> callback)
    {
        callback(IsInitialized ? SignedInUserId : null);
    }
}
