using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's side of the platform services: Google Play billing through the native side
/// (ExtendManager), which answers through GameMain.RecieveAndroidMessage, and the Facebook sign-in
/// that binds an account or switches to one.
/// </summary>
public class PlatformSDKManager : Singleton<PlatformSDKManager>
{
    public static bool isGooglePlaySetupSuccess;

    /// <summary>The openid of the account being switched to, kept until the server confirms it.</summary>
    public static string TempOpenid;

    /// <summary>The account type of a Facebook login in the account requests (bind, switch, unbind).</summary>
    private const int FB_ACCOUNT_TYPE = 2;

    public void FBInit()
    {
        FacebookSignIn.Init();
    }

    /// <summary>
    /// Signs in to Facebook for the operation PlayerDatabase.CurrentBindOp names: the Facebook
    /// account is bound to this game (2701), or the game bound to it is looked up to switch to (2705).
    /// </summary>
    public void CallFBLogin()
    {
        FacebookSignIn.LogIn(FBLoginCallback);
    }

    private void FBLoginCallback(string userId)
    {
        if (string.IsNullOrEmpty(userId))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("FB_LOGIN_FAILED"));
            return;
        }
        if (DatabaseManager.PlayerDatabase.CurrentBindOp == GameConstans.eCurrentBindOps.bindAccount)
        {
            Client.Instance.ClientSender.RequsetBindAccount(userId, FB_ACCOUNT_TYPE);
        }
        else
        {
            Client.Instance.ClientSender.RequsetAccountSwitch(userId, FB_ACCOUNT_TYPE);
        }
    }

    /// <summary>Starts the store's purchase of a recharge pack.</summary>
    public void PayInnerIdPost(string productId)
    {
        ExtendManager.instance.Call("GooglePay", productId);
    }

    /// <summary>A paid purchase is consumed at the store before the server is told.</summary>
    public void GooglePurchaseSuccessCallback(string signature, string purchaseData, string json)
    {
        ExtendManager.instance.Call("GoogleConsume", purchaseData, signature);
    }

    /// <summary>The consumed purchase's order id goes to the server, which adds the diamonds (8888).</summary>
    public void GoogleConsumeSuccessCallback(string json, string productId, string purchaseToken, string receipt)
    {
        Dictionary<string, object> purchase = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
        object orderId;
        if (purchase != null && purchase.TryGetValue("orderId", out orderId))
        {
            Client.Instance.ClientSender.SendRequireBuyedDiamond(orderId.ToString());
        }
    }

    /// <summary>The store refused or the player cancelled: nothing is bought, the player is told.</summary>
    public void GooglePurchaseFailedCallback(string productId)
    {
        Debug.Log("purchase failed: " + productId);
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("GOOGLE_PAY_FAILED"));
    }

    /// <summary>Consumes what the store still holds as bought; an empty id consumes every such item.</summary>
    public void GoogleAndroidConsumeItem(string itemId)
    {
        ExtendManager.instance.Call("GoogleConsumeItem", itemId);
    }
}
