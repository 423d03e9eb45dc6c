// Stand-in for the Facebook SDK's sign-in: there is no Facebook here, so nobody is signed in and a sign-in
// answers "not signed in" (no user id), unless a test's own call has set SignedInUserId, the account it gives.
using System;

public static class FacebookSignIn
{
    /// <summary>The Facebook user id a sign-in gives; null (the default): the player is not signed in.</summary>
    public static string SignedInUserId;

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
