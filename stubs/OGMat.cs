// Stand-in for the OG kit's wrapper around the MAT install-tracking service: it logs what it would
// send.
using UnityEngine;

public class OGMat : Singleton<OGMat>
{
	public bool LogEnabled { get; set; }

	public void Init()
	{
		Debug.Log("[ OGMat ] session measured for " + OGConstant.BundleId);
	}

	public void _SendIntegrationMeasureEvent()
	{
		Debug.Log("[ OGMat ] integration test event sent");
	}
}
