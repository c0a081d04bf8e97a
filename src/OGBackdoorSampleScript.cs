/*
 * Example wiring for the backdoor. Start initializes OGRemote and then runs the setup that enables
 * logging, calls Init, registers OnShowBackdoor to fill the panel when it is first built, and
 * updates the knob label whenever remote config reports a new version.
 */
using UnityEngine;

// This is a sample script.
// You should attach this to an OG*.prefab
public class OGBackdoorSampleScript : MonoBehaviour
{
    #region  Only for OGBackdoor
    private void OGRoot__Awake()
    {
        // Logging is turned on before Init, so Init's success message is printed.
        OG.Backdoor.LogEnabled = true;
        OG.Backdoor.Init();
        // Subscribing after Init still works, because the delegate runs only when the panel is
        // first shown.
        OG.Backdoor.onShowBackdoorDelegate += OnShowBackdoor;

        Singleton<OGRemote>.Instance.onRemoteConfigRefreshedDelegate += OnRemoteConfigRefreshedForBackdoor;
    }

    void OnRemoteConfigRefreshedForBackdoor(bool isNewVersion)
    {
        // Refreshes that keep the same version leave the label unchanged.
        if (isNewVersion)
        {
            OG.Backdoor.SetRemoteConfigVersion(
                Singleton<OGRemote>.Instance.Config.ConfigSource,
                Singleton<OGRemote>.Instance.Config.ConfigVersion);
        }
    }

    void OnShowBackdoor()
    {
        OG.Backdoor.AddTitle("[ Welcome to OGBackdoor ]");

        OG.Backdoor.AddButton("Show App Info 1", _ShowAppInfoClicked);

        OG.Backdoor.AddSpacing();
        
        OG.Backdoor.AddButton("Show Waiting", _ShowWaiting);

        OG.Backdoor.AddSpacing();

        // OGBackdoor's own methods are passed straight through as button callbacks.
        OG.Backdoor.AddButton("Show Knob", OG.Backdoor.ShowKnob);
        OG.Backdoor.AddButton("Hide Knob", OG.Backdoor.HideKnob);
    }

    void _ShowAppInfoClicked()
    {
        print(OGConstantUtil.PrintOGConstant());
        OGUtil.SendStatusToBackdoor("Show App Info [ DONE ]");
    }

    void _ShowWaiting()
    {
        OGUtil.SendStatusWaitingToBackdoor();
    }
    #endregion

    #region OGRoot Functions
    void Start()
    {
        Singleton<OGRemote>.Instance.Init(OGConstant.Sku, OGConstant.OGServerHostName);
        OGRoot__Awake();
    }

    #endregion

    /// <summary>
    /// Caches the OGBackdoor singleton in a static field that is set when OG is first used.
    /// </summary>
    private static class OG
    {
        public static OGBackdoor Backdoor = Singleton<OGBackdoor>.Instance;
    }

    protected static class OGConstant
    {
        public const string Sku = "samplesku";
        public const string OGServerHostName = "http://config-dev.example";
    }
}
