// Stand-in for the MMedia ad SDK: the agent's events that the game listens to, raised by
// the OGMmediaAd stand-in, and the banner layout it names.
using System;

public static class MmediaAdAgent
{
	public static Action OnLeaveApplication;
	public static Action OnPresentScreen;
	public static Action OnDismissScreen;
	public static Action OnPresentScreenInterstitial;
	public static Action OnDismissScreenInterstitial;
}

public class MmediaAd
{
	public enum AdLayout { Bottom_Centered }
}
