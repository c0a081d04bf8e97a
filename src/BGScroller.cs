using UnityEngine;

/// <summary>
/// Background that drifts against the camera while the hero walks, for a parallax look.
/// </summary>
public class BGScroller : MonoBehaviour
{
	public float spd = 0.02f;

	private bool isAdvancing;
	private Vector3 ori_pos;

	private void Awake()
	{
		ori_pos = transform.localPosition;
	}

	private void FixedUpdate()
	{
		if (isAdvancing)
		{
			transform.localPosition -= new Vector3(spd, 0, 0);
		}
	}

	public void Advance(bool isOn)
	{
		isAdvancing = isOn;
	}

	public void Reset()
	{
		transform.localPosition = ori_pos;
	}
}
