using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's side of the platform services: Google Play billing through the native side
/// (ExtendManager), which answers through GameMain.RecieveAndroidMessage.
/// </summary>
public class PlatformSDKManager : Singleton<PlatformSDKManager>
{
    public static bool isGooglePlaySetupSuccess;

    /// <summary>The openid of the account being switched to, kept until the server confirms it.</summary>
    public static string TempOpenid;

    public void FBInit()
    {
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

    public void GooglePurchaseFailedCallback(string productId)
    {
        Debug.Log("purchase failed: " + productId);
    }

    /// <summary>Consumes what the store still holds as bought; an empty id consumes every such item.</summary>
    public void GoogleAndroidConsumeItem(string itemId)
    {
        ExtendManager.instance.Call("GoogleConsumeItem", itemId);
    }
}
