/*
 * A version label that doubles as a hidden trigger: horizontal touch drags on it accumulate
 * distance until a threshold, then ask OGBackdoor to open, while clicks open the backdoor
 * directly, but only in the editor or in debug builds. OGBackdoor appends feedback marks to the
 * same label.
 */
using UnityEngine;
using UnityEngine.UI;

public class OGBackdoorKnobController : MonoBehaviour
{
    #region Editor
    public Text text;
    public GameObject viewPanel;

    /// <summary>
    /// Total horizontal drag in pixels needed before the backdoor opens.
    /// </summary>
    [SerializeField]
    const float totalDistanceMovedRequired = 3000;
    #endregion

    #region Main
    bool hasAddedDot = false;
    float totalDistanceMoved = 0;
    void Awake()
    {
        // SetRemoteConfigVersion later rewrites the whole label, so marks appended by AddText
        // before that are dropped.
        text.text = string.Format("App v{0}, Tech v{1}", OGConstant.AppVersion, OGConstantUtil.TechnologyVersion);
    }

    public void SetRemoteConfigVersion(string remoteConfigSource, int remoteConfigVersion)
    {
        text.text = string.Format("App v{0}, Tech v{1}, Config {2}-v{3}", OGConstant.AppVersion, OGConstantUtil.TechnologyVersion, remoteConfigSource, remoteConfigVersion);
    }

    public void AddText(string addedText)
    {
        text.text += addedText;
    }

    public void OnClicked()
    {
        if (Application.isEditor || Debug.isDebugBuild)
        {
            OGBackdoor.Instance._OpenBackdoor();
        }
    }

    public void OnMoved()
    {
        // Once access is stored, every move event opens the backdoor directly with no drag
        // threshold.
        if (PlayerPrefs.GetInt("backdoorAllowed", OGBackdoor.IsFalse) == OGBackdoor.IsTrue)
        {
            OGBackdoor.Instance._TryToOpenBackdoor();
        }
        else
        {
            if (Input.touches.Length > 0)
            {
                // Only the absolute x delta of the first touch counts, so left and right strokes
                // both add up. For example, 30 moves of 100 px reach 3000; accumulation stops once
                // the total reaches the threshold, and a large final delta can overshoot it.
                if (totalDistanceMoved < totalDistanceMovedRequired )
                {
                    totalDistanceMoved += Mathf.Abs(Input.touches[0].deltaPosition.x);
                }

                // A single dot is added after the first 10 px, as a sign that the gesture
                // registered.
                if (totalDistanceMoved > 10 && !hasAddedDot)
                {
                    AddText(".");
                    hasAddedDot = true;
                }
                
                if (totalDistanceMoved > totalDistanceMovedRequired)
                {
                    OGBackdoor.Instance._TryToOpenBackdoor();
                }
            }
        }
    }

    public void SetViewActive(bool active)
    {
        viewPanel.SetActive(active);
    }

    public void SetViewPanelPosition(bool isBottom)
    {
        RectTransform recTransform = viewPanel.GetComponent<RectTransform>();

        // The view is placed 550 units above or below its parent's origin, keeping the same x
        // offset in both cases.
        if (isBottom == false)
        {
            recTransform.localPosition = new Vector3(-160, 550, 0);
        }
        else
        {
            recTransform.localPosition = new Vector3(-160, -550, 0);
        }
    }
    #endregion
}
