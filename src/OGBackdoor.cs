/*
 * Singleton that gates an in-game developer panel behind a gesture and a server-checked password.
 * Init seeds the "backdoorAllowed" PlayerPref on first run and spawns the knob, whose gestures
 * call _TryToOpenBackdoor. If access is not yet stored, a native keyboard asks for a password,
 * which OpenBackdoorCoroutine posts to the server; a reply starting with "success" saves the flag
 * and shows the panel. The panel is instantiated on the first show, and onShowBackdoorDelegate
 * runs at that moment so callers can add titles and buttons through the Panel methods, which
 * depend on prefabCtrl and so work only from then on.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

// OGBackdoor is an in-game developer backdoor via web.
// It allows you to do custom commands that are normally possible
// only in editor, and instantly in your phone app.
// This is a basic 10 minute tech. You should take this and build
// your own functions.
public class OGBackdoor : Singleton<OGBackdoor>, IOGBackdoor
{
    #region Constants
    /// <summary>
    /// These ints stand in for a bool under the "backdoorAllowed" PlayerPrefs key, because
    /// PlayerPrefs stores no bool type.
    /// </summary>
    public static readonly int IsFalse = 0;
    public static readonly int IsTrue = 1;
    public delegate void OnShowBackdoorDelegate();
    /// <summary>
    /// Invoked only when the panel is first created, so it is the one place where content should be
    /// added to the panel.
    /// </summary>
    OnShowBackdoorDelegate _onShowBackdoorDelegateEvent;
    public OnShowBackdoorDelegate onShowBackdoorDelegate 
    { 
        get
        {
            return _onShowBackdoorDelegateEvent;
        }
        set
        {
            _onShowBackdoorDelegateEvent = value;
        }
    }
    #endregion

    #region Editor
    /// <summary>
    /// Holds the instantiated panel rather than an asset; it stays null until the first show, and
    /// ShowBackdoorCoroutine uses that null check to create the panel just once.
    /// </summary>
    GameObject backdoorPanelPrefab;

    // Dynamically fetched
    OGBackdoorPanelController prefabCtrl;

    OGBackdoorKnobController knobCtrl;
    #endregion

    #region Init

    // true if console (like Debug.Log) is enabled
    bool m_logEnabled;

    /// <summary>
    /// The -999 default marks a key that was never written, so only a fresh install is set to
    /// IsFalse, and a previously granted IsTrue survives later Init calls.
    /// </summary>
    public void Init(bool isKnobPositionBottom = true)
    {
        // not touched before (-999 is default)
        if (PlayerPrefs.GetInt("backdoorAllowed", -999) == -999)
        {
            PlayerPrefs.SetInt("backdoorAllowed", IsFalse);

            PlayerPrefs.Save();
        }

        GameObject knobGO = ZenneRoMgr.Instance.InstantiatePrefab("OGBackdoorKnob");
        knobCtrl = knobGO.GetComponentInChildren<OGBackdoorKnobController>();
        
        // If the knob prefab has no controller, Init returns early and knobCtrl stays null;
        // SetRemoteConfigVersion checks for that case.
        if (knobCtrl == null)
        {
            Debug.LogError(
                "OGBackdoor Init() failed.\n" + 
                "Drag Assets/Technologies/OGBackdoor/OGBackdoorKnob.prefab to game scene (Bottom of Settings Screen).\n" +
                "To open backdoor, rub against the App Version Text for 20 seconds.\n"
                );
            return;
        }

        knobCtrl.SetViewPanelPosition(isKnobPositionBottom);

        if (m_logEnabled)
        {
            Debug.Log("OGBackdoor Init successful!\n\n");
        }
    }

    public bool LogEnabled
    {
        get { return m_logEnabled; }
        set { m_logEnabled = value; }
    }

    #endregion

    #region Knob

    public void ShowKnob()
    {
        knobCtrl.SetViewActive(true);
    }
    public void HideKnob()
    {
        knobCtrl.SetViewActive(false);
    }
    #endregion


    #region Panel

    /// <summary>
    /// Panel methods forward to prefabCtrl, which is assigned in ShowBackdoorCoroutine, so they
    /// belong inside the onShowBackdoorDelegate handler.
    /// </summary>
    public void AddButton(string label, OGBackdoorPanelController.OnClickEvent onClickMethod)
    {
        prefabCtrl.AddButton(label, onClickMethod);
    }

    public void AddTitle(string label)
    {
        // Each title is preceded by a spacer, so sections are separated without the caller adding
        // spacing.
        AddSpacing();
        prefabCtrl.AddTitle(label);
    }
    public void AddSpacing()
    {
        prefabCtrl.AddSpacing();
    }

    /// <summary>
    /// Stopping the coroutine by name before restarting it resets the 4-second clear timer. For
    /// example, statuses set at t=0 and t=3 are cleared at t=7, not at t=4.
    /// </summary>
    void SetStatus(string text)
    {
        if (prefabCtrl)
        {
            prefabCtrl.SetStatus(text);
            StopCoroutine("ClearStatusAfterDelay");
            StartCoroutine("ClearStatusAfterDelay");
        }
    }

    IEnumerator ClearStatusAfterDelay()
    {
        yield return new WaitForSeconds(4);
        prefabCtrl.SetStatus(string.Empty);
    }

    /// <summary>
    /// No clear timer is started here; the waiting animation runs until a later SetStatus on the
    /// panel stops it.
    /// </summary>
    void SetStatusWaiting()
    {
        if (prefabCtrl)
        {
            prefabCtrl.SetStatusWaiting();
        }
    }

    #endregion


    #region Show Backdoor

    /// <summary>
    /// Shows the panel without any password check; the knob calls this only in the editor or in
    /// debug builds.
    /// </summary>
    public void _OpenBackdoor()
    {
        StartCoroutine(ShowBackdoorCoroutine());
    }

    public void _TryToOpenBackdoor()
    {
        // A missing key reads as IsFalse, so the password prompt appears unless access was stored
        // earlier.
        if (PlayerPrefs.GetInt("backdoorAllowed", IsFalse) == IsFalse)
        {
            OGNativeKeyboard.Instance.OpenKeyboard(string.Empty, OnKeyboardDone, TouchScreenKeyboardType.Default, true, false, false, false, string.Empty);
        }
        else
        {
            StartCoroutine(ShowBackdoorCoroutine());
        }
    }


    /// <summary>
    /// Null or empty input, such as a dismissed keyboard, sends no request.
    /// </summary>
    void OnKeyboardDone(string text)
    {
        if (text != null && text.Length > 0)
        {
            StartCoroutine(OpenBackdoorCoroutine(text));
        }
    }

    /// <summary>
    /// Posts the password as form data and waits for the reply inside the coroutine; the outcome is
    /// persisted to PlayerPrefs so later opens skip the prompt.
    /// </summary>
    IEnumerator OpenBackdoorCoroutine(string password)
    {
        if (m_logEnabled)
        {
            Debug.Log("In OGBackdoor.AuthenicateWithServer () :: Check password with OGSERVER ... [ START ]");
        }

        // The http request example
        // Set the values we will be posting as form data 
        WWWForm form = new WWWForm();
        form.AddField("password", password);


        // Send the request and wait for a reply 
        string url = OGConstant.OGServerHostName + "/api/backdoor-authenticate";
        if (m_logEnabled)
        {
            Debug.Log(string.Format("Posting to url=[ {0} ]", url));
        }
        

        form.headers["Content-Type"] = "text/plain; charset=utf-8"; // works with php

        bool backdoorAllowed = false;

        using (WWW www = new WWW(url, form.data, form.headers))
        {
            yield return www;

            // On a transport error the coroutine only logs and ends, leaving the stored flag
            // unchanged and adding no mark to the knob.
            if (string.IsNullOrEmpty(www.error) == false)
            {
                Debug.LogWarning("In OGBackdoor.AuthenicateWithOGServer - www.error = " + www.error);
                yield break;
            }

            // Only the prefix is checked, so any reply that begins with "success" grants access.
            if (www.text.StartsWith("success"))
            {
                PlayerPrefs.SetInt("backdoorAllowed", IsTrue);
                backdoorAllowed = true;
                PlayerPrefs.Save();
            }
            else
            {
                var ctrl = FindObjectOfType<OGBackdoorKnobController>();
                if (ctrl != null) 
                {
                    // The knob label gets " ~" for a reply containing "password failed" and " x"
                    // for any other non-success reply, as visible feedback.
                    if (www.text.Contains("password failed"))
                    {
                        ctrl.AddText(" ~");
                    }
                    else
                    {
                        ctrl.AddText(" x");
                    }
                }
            }

            if (m_logEnabled)
            {
                Debug.Log("In OGBackdoor.AuthenicateWithServer () :: Check password with OGSERVER ... SUCCESS [ DONE ], Server Response: [" + www.text + "]");
            }
        }

        // don't need to show backdoorShowPanel here, because show backdoor panel/coroutine is coming up
        if (backdoorAllowed)
        {
            // The panel is opened only after the using block has disposed the request.
            StartCoroutine(ShowBackdoorCoroutine());
        }
    }

    /// <summary>
    /// On the first call this instantiates the panel, lets the delegate populate it, hides it, then
    /// shows it; later calls only re-show the existing panel.
    /// </summary>
    IEnumerator ShowBackdoorCoroutine()
    {
        if (backdoorPanelPrefab == null)
        {
            backdoorPanelPrefab = ZenneRoMgr.Instance.InstantiatePrefab("OGBackdoorPanel");
            prefabCtrl = backdoorPanelPrefab.GetComponentInChildren<OGBackdoorPanelController>();

            if (onShowBackdoorDelegate != null)
            {
                onShowBackdoorDelegate();
            }

            prefabCtrl.Hide();          
        }

        prefabCtrl.Show();

        yield return null;
    }

    public void SetRemoteConfigVersion(string remoteConfigSource, int remoteConfigVersion)
    {
        // Does nothing if Init never found a knob controller.
        if (knobCtrl)
        {
            knobCtrl.SetRemoteConfigVersion(remoteConfigSource, remoteConfigVersion);
        }
    }
    #endregion Show Panel
    
}
