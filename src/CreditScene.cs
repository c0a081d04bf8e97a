/*
 * A scene whose open and close also call paired OG.Tech hooks; its back handler plays the click
 * sound, then closes the scene.
 */
using UnityEngine;

public class CreditScene : BaseScene
{
	public override void Open ()
	{
		base.Open ();
		
		OG.Tech.OGBackdoor_SettingScene_OnEnable();
	} 
	
	public override void Close ()
	{
		base.Close ();
		OG.Tech.OGBackdoor_SettingScene_OnDisable();
	}
	
	public void OnBackClicked () {
		
		Singleton<Rentelor.OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		Close();
	}
}
