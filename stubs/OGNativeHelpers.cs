// Stand-ins for the OG kit's native helpers, which call the phone's own app store, deep links,
// share sheet, alerts and keyboard: each logs what it would open or send. The keyboard is the
// engine's on-screen keyboard, which the player's `type TEXT` answers.
using System;
using System.Collections;
using UnityEngine;

public class OGNativeAppStore : Singleton<OGNativeAppStore>
{
	public Action onAppStoreCloseDelegate;

	/// <summary>The in-app store page opens and is closed again.</summary>
	public void _OpenInAppAppStore()
	{
		Debug.Log("[ OGNativeAppStore ] in-app store opened for app " + OGConstant.AppleAppId);
		if (onAppStoreCloseDelegate != null) onAppStoreCloseDelegate();
	}

	public void _OpenDeviceAppStore()
	{
		Debug.Log("[ OGNativeAppStore ] opening " + OGConstant.GooglePlayLinkForAndroidDevice);
	}
}

public class OGNativeDeepLink : Singleton<OGNativeDeepLink>
{
	public void _DetectAppInstall()
	{
		Debug.Log("[ OGNativeDeepLink ] " + OGConstant.DeepLinkScheme + " installed: no other app here");
	}

	public void _OpenApp()
	{
		Debug.Log("[ OGNativeDeepLink ] opening " + OGConstant.DeepLinkScheme + "://");
	}
}

public class OGNativeShare : Singleton<OGNativeShare>
{
	public void TakeScreenshotAndShare(string message, string url)
	{
		_TakeScreenshot();
		Debug.Log(string.Format("[ OGNativeShare ] share: {0} {1}", message, url));
	}

	public void _TakeScreenshot()
	{
		Debug.Log("[ OGNativeShare ] screenshot taken");
	}

	public void _Share()
	{
		Debug.Log(string.Format("[ OGNativeShare ] share: {0} {1}", OGConstant.AppstoreAppName, OGConstant.OGNativeShareUrl));
	}

	public void _TakeScreenshotAndShare()
	{
		TakeScreenshotAndShare(OGConstant.AppstoreAppName, OGConstant.OGNativeShareUrl);
	}
}

public class OGNativeAlert : Singleton<OGNativeAlert>
{
	public void _ShowAlert()
	{
		Debug.Log("[ OGNativeAlert ] alert: " + OGConstant.AppDisplayName + " -> OK");
	}
}

public class OGNativeKeyboard : Singleton<OGNativeKeyboard>
{
	/// <summary>Opens the keyboard, and hands the typed text on when it is done.</summary>
	public void OpenKeyboard(string text, Action<string> onDone, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string placeholder)
	{
		TouchScreenKeyboard keyboard = TouchScreenKeyboard.Open(text, type, autocorrection, multiline, secure, alert, placeholder);
		Debug.Log("[ OGNativeKeyboard ] keyboard opened");
		StartCoroutine(WaitForKeyboard(keyboard, onDone));
	}

	IEnumerator WaitForKeyboard(TouchScreenKeyboard keyboard, Action<string> onDone)
	{
		while (!keyboard.done)
		{
			yield return null;
		}
		onDone(keyboard.text);
	}

	public void _ShowKeyboard()
	{
		OpenKeyboard(string.Empty, text => Debug.Log("[ OGNativeKeyboard ] typed: " + text), TouchScreenKeyboardType.Default, false, false, false, false, string.Empty);
	}
}
