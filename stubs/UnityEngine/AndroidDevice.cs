// Stand-in for the device: the Android side of the game's native plugin (the activity that
// ExtendManager calls through AndroidJavaObject). It answers as the plugin would, through
// UnitySendMessage to the GameMain object, on the next frame: the device's id and system, the
// store's billing (set up, but a purchase is never paid unless a test's own call sets PurchasePaid),
// the push-service id, and local notifications (kept in Notifications, nothing is shown).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class AndroidDevice
    {
        /// <summary>Whether the store takes the payment. Only a test sets it; the store refuses by default.</summary>
        public static bool PurchasePaid;

        /// <summary>The scheduled local notifications: the arguments of each ShowNotification call.</summary>
        public static readonly List<object[]> Notifications = new List<object[]>();

        private static readonly Queue<KeyValuePair<string, string>> replies = new Queue<KeyValuePair<string, string>>();
        private const string Receiver = "GameMain";
        private const string Message = "RecieveAndroidMessage";

        internal static void Call(string methodName, object[] args)
        {
            string arg = args != null && args.Length > 0 ? Convert.ToString(args[0]) : string.Empty;
            switch (methodName)
            {
                case "GetDeviceId": Reply(methodName, DeviceId()); break;
                case "GetSystemSoftware": Reply(methodName, RuntimeInformation.OSDescription); break;
                case "GetSystemHardware": Reply(methodName, RuntimeInformation.ProcessArchitecture.ToString()); break;
                case "InitThirdPartSDK": Reply(Message, "Google Play Init Success"); break;
                case "RegistrarGCM": Reply(Message, "gcmid," + DeviceId()); break;
                case "ShowNotification": Notifications.Add(args); break;
                case "ClearNotifiction": Notifications.Clear(); break;
                case "GooglePay":
                    if (PurchasePaid)
                        Reply(Message, "GooglePurchaseSuccess,signature," + arg + ",{\"orderId\":\"" + Guid.NewGuid().ToString("N") + "\"}");
                    else
                        Reply(Message, "GooglePurchaseFailed," + arg);
                    break;
                case "GoogleConsume":
                    // The purchase data is the product id; the json names the order, and the order its product.
                    string orderId = "GPA." + arg + "." + Guid.NewGuid().ToString("N");
                    Reply(Message, "GoogleConsumeSuccess,{\"orderId\":\"" + orderId + "\"},token," + arg + ",receipt");
                    break;
            }
        }

        internal static T Call<T>(string methodName, object[] args)
        {
            if (methodName == "getLocale" && typeof(T) == typeof(string))
                return (T)(object)System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
            return default(T);
        }

        /// <summary>Delivers the answers queued since the last frame.</summary>
        internal static void Deliver()
        {
            while (replies.Count > 0)
            {
                KeyValuePair<string, string> reply = replies.Dequeue();
                GameObject receiver = GameObject.Find(Receiver);
                if (receiver != null)
                    receiver.SendMessage(reply.Key, reply.Value, SendMessageOptions.DontRequireReceiver);
            }
        }

        private static void Reply(string method, string value)
        {
            replies.Enqueue(new KeyValuePair<string, string>(method, value));
        }

        /// <summary>The device's id: made once and kept in the persistent data folder.</summary>
        private static string DeviceId()
        {
            string file = Path.Combine(Application.persistentDataPath, "device-id");
            if (!File.Exists(file))
                File.WriteAllText(file, Guid.NewGuid().ToString("N"));
            return File.ReadAllText(file).Trim();
        }
    }
}
