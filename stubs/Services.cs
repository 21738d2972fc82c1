// Stand-ins for the services the game calls: the AdMob plug-in, the studio's more-games page, the ad SDK's
// settings (vg_interstitial) and the native push-notification plug-in (Google Cloud Messaging). None is rebuilt.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdmobAd
{
    static AdmobAd _instance;

    public bool IsBannerShown { get; private set; } = true;

    public static AdmobAd Instance() { return _instance ?? (_instance = new AdmobAd()); }

    public void HideBannerAd()
    {
        IsBannerShown = false;
        Debug.Log("AdmobAd: banner hidden");
    }
}

public class MoreGamesManager : MonoBehaviour
{
    public void Show() { Debug.Log("MoreGamesManager: more games shown"); }
}

public static class vg_interstitial
{
    public static string GAndroidPushNotId = "0";
    public static string GBundleId = "com.example.flightgame";
    // The house-ads server: HOUSEADS_LINK points it at this machine.
    public static string houseadslink = Environment.GetEnvironmentVariable("HOUSEADS_LINK") ?? "http://localhost:8080";
}

public class NativeGCM
{
    static NativeGCM _instance;

    public static NativeGCM Instance() { return _instance ?? (_instance = new NativeGCM()); }

    public void Init(string[] senderIds, bool debug, string link) { Debug.Log("NativeGCM.Init: " + string.Join(",", senderIds) + " " + link); }

    // No device here: registration answers at once with a new registration id.
    public void RegisterDevice() { NativeGCMAgent.DeviceRegistered(Guid.NewGuid().ToString("N")); }
}

public static class NativeGCMAgent
{
    public static event Action<string> OnDeviceRegistered;
    public static event Action<string> OnFailedToRegisterDevice;
    public static event Action OnDeviceUnregistered;
    public static event Action<string> OnFailedToUnregisterDevice;
    public static event Action<string> OnMessageSentToCloud;
    public static event Action<string, string> OnFailedToSendMessageToCloud;
    public static event Action<string, string> OnDeviceRegistrationIdPosted;
    public static event Action<string, string> OnFailedToPostDeviceRegistrationId;
    public static event Action<Dictionary<string, string>> OnNotificationReceived;

    internal static void DeviceRegistered(string registrationId)
    {
        if (OnDeviceRegistered != null)
            OnDeviceRegistered(registrationId);
    }

    // Keeps the first listener's object across scenes and destroys any later one.
    public static void RetainGameObject(ref bool instanceFound, GameObject gameObject)
    {
        if (instanceFound)
        {
            UnityEngine.Object.Destroy(gameObject);
            return;
        }
        instanceFound = true;
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }
}

public static class NativeNotificationAgent
{
    // The host raises a tap on a notification by invoking this.
    public static Action<Dictionary<string, string>> OnNotificationClicked;

    public static void RetainGameObject(ref bool instanceFound, GameObject gameObject)
    {
        NativeGCMAgent.RetainGameObject(ref instanceFound, gameObject);
    }
}
