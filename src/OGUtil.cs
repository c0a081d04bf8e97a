using UnityEngine;

/// <summary>
/// Helpers shared by the OG technology kit.
/// </summary>
public static class OGUtil
{
	/// <summary>
	/// The first of the ascending steps that is not below value, so 7 with steps 5, 10, 20 gives
	/// 10. A value past the last step gives the last step.
	/// </summary>
	public static int RoundUpToNearestNumber(int value, params int[] steps)
	{
		foreach (int step in steps)
		{
			if (value <= step)
			{
				return step;
			}
		}
		return steps[steps.Length - 1];
	}

	/// <summary>
	/// Shows a line on the backdoor panel's status text, if the panel is open.
	/// </summary>
	public static void SendStatusToBackdoor(string status)
	{
		Singleton<OGBackdoor>.Instance.SendMessage("SetStatus", status);
	}

	public static void SendStatusWaitingToBackdoor()
	{
		Singleton<OGBackdoor>.Instance.SendMessage("SetStatusWaiting");
	}

	/// <summary>
	/// The number with leading zeros up to digits, so 3.PadZero(2) is "03".
	/// </summary>
	public static string PadZero(this int value, int digits)
	{
		return value.ToString().PadLeft(digits, '0');
	}
}
