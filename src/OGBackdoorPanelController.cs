/*
 * View for the backdoor panel. It shows and hides the root view, appends button, title and spacing
 * prefabs to contentPanel in call order, and owns the status line, including an endless "PLEASE
 * WAIT" animation that any SetStatus call cancels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Net.Sockets; 

public class OGBackdoorPanelController : MonoBehaviour {
    
    #region Editor
    public Transform contentPanel;
    public GameObject view;
    public Text statusText;

    #endregion

    #region Main
    void Awake()
    {        
    }

    /// <summary>
    /// Scans every interface and keeps the last IPv4 unicast address it sees, so with several
    /// interfaces the result is the last one enumerated; it returns null if none is found or if
    /// enumeration throws.
    /// </summary>
    string GetLocalIPv4()
    {
        string localIPv4 = null;

        try 
        {
            foreach (System.Net.NetworkInformation.NetworkInterface ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                System.Net.NetworkInformation.IPInterfaceProperties info = ni.GetIPProperties();
                foreach (System.Net.NetworkInformation.UnicastIPAddressInformation ip in info.UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        localIPv4 = ip.Address.ToString();
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.Log("in GetLocalIPv4: Exception = " + e);
        }

        return localIPv4;
    }

    public void Show()
    {
        view.SetActive(true);

        // Each show overwrites the status line with the device IP and port 8888, replacing any
        // earlier status.
        string ipv4 = Network.player.ipAddress;
        statusText.text = string.Format("Open [ http://{0}:8888 ] in Macbook", ipv4); 
    }

    public void Hide()
    {
        view.SetActive(false);
    }

    public delegate void OnClickEvent();
    public void AddButton(string label, OnClickEvent onClickMethod)
    {
        GameObject go = ZenneRoMgr.Instance.InstantiatePrefab("OGBackdoorButton");
        Button button = go.GetComponent<Button>();
        button.GetComponentInChildren<Text>().text = label;
        // A click clears the status, sends "Command Sent" through OGUtil and then runs the
        // callback, so any status the callback sets replaces that message.
        button.onClick.AddListener(() => {
            SetStatus(string.Empty);
            OGUtil.SendStatusToBackdoor("Command Sent");
            onClickMethod();
        });
        // Passing false keeps the prefab's local layout values instead of preserving its world
        // position under the new parent.
        go.transform.SetParent(contentPanel, false);
    }

    public void AddTitle(string label)
    {
        GameObject go = ZenneRoMgr.Instance.InstantiatePrefab("OGBackdoorTitle");
        Text text = go.GetComponent<Text>();
        text.text = label;
        go.transform.SetParent(contentPanel, false);
    }

    public void AddSpacing()
    {
        GameObject go = ZenneRoMgr.Instance.InstantiatePrefab("OGBackdoorSpacing");
        go.transform.SetParent(contentPanel, false);
    }

    public void SetStatus(string text)
    {
        // StopCoroutine with a string stops only coroutines started by the same name, which is how
        // SetStatusWaiting starts this one.
        StopCoroutine("SetStatusWaitingCoroutine");

        statusText.text = text;
    }

    public void SetStatusWaiting()
    {
        StartCoroutine("SetStatusWaitingCoroutine");
    }

    /// <summary>
    /// Loops until stopped, cycling from one to five dots at 0.2 s per step, so a full cycle takes
    /// 1 second.
    /// </summary>
    IEnumerator SetStatusWaitingCoroutine()
    {
        string text = "PLEASE WAIT";
        float timing = 0.2f;

        while (true)
        {
            statusText.text = text + " .";
            yield return new WaitForSeconds(timing);
            statusText.text = text + " ..";
            yield return new WaitForSeconds(timing);
            statusText.text = text + " ...";
            yield return new WaitForSeconds(timing);
            statusText.text = text + " ....";
            yield return new WaitForSeconds(timing);
            statusText.text = text + " .....";
            yield return new WaitForSeconds(timing);
        }
    }

    #endregion
}
