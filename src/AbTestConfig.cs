using UnityEngine;

/// <summary>
/// The A/B test group of this device. LGSDKManager.startAbTest sets it from the SDK's "shuzhi"
/// config; until then, or when the SDK has none, the device is in no group (empty).
/// </summary>
public class AbTestConfig
{
    public string value { get; set; }

    public void initialize()
    {
        value = string.Empty;
        Debug.Log("AbTestConfig initialize");
    }
}
