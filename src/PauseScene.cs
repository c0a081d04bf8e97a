/*
 * Pause menu that freezes time and pauses the music on open, then restores both on close. Its
 * toggles flip the sound and music flags in OG.Datastore.db, apply them to the audio manager and
 * swap the button sprites to match. The resume, home and retry handlers play the click, then call
 * OG.Root.
 */
using UnityEngine;
using UnityEngine.UI;
using Rentelor;

public class PauseScene : BaseScene
{		
	public Text titleText;
	public Button homeButton;
	public Button playButton;
	public Button retryButton;
	public Button soundButton;
	public Button musicButton;
	
	public override void Open ()
	{
		base.Open ();
		
		// A timeScale of 0 stops scaled-time updates; Close sets it back to 1, so Open and Close
		// must stay paired.
		Time.timeScale = 0;
		
		soundButton.GetComponent<Image>().sprite = OG.Datastore.db.isSoundOff ? CannonHero.Instance.soundOff : CannonHero.Instance.soundOn;
		musicButton.GetComponent<Image>().sprite = OG.Datastore.db.isMusicOff ? CannonHero.Instance.musicOff : CannonHero.Instance.musicOn;
		
		// The music is paused only when it is on; Close checks the same flag before resuming.
		if (!OG.Datastore.db.isMusicOff) {
			Singleton<OGAudioMgr>.Instance.pauseBGM();
		}
	}
	
	public override void Close ()
	{
		Time.timeScale = 1;
		
		if (!OG.Datastore.db.isMusicOff) {
			Singleton<OGAudioMgr>.Instance.resumeBGM();
		}
		
		base.Close ();
	}
	
	public void OnResumeClicked () {
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		OG.Root.ResumeGame();
	}
	
	public void OnHomeClicked () {
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		OG.Root.EnterHome();
	}
	
	public void OnRetryClicked () {
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		OG.Root.RetryGame();
	}
	
	public void OnSoundClicked () {
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		
		// The flipped flag is read right after, so the audio manager and the icon both follow the
		// new value.
		OG.Datastore.db.isSoundOff = !OG.Datastore.db.isSoundOff;
		Singleton<OGAudioMgr>.Instance.setEnabledSFX(!OG.Datastore.db.isSoundOff);
		soundButton.GetComponent<Image>().sprite = OG.Datastore.db.isSoundOff ? CannonHero.Instance.soundOff : CannonHero.Instance.soundOn;	
	}
	
	public void OnMusicClicked () {
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		
		OG.Datastore.db.isMusicOff = !OG.Datastore.db.isMusicOff;
		Singleton<OGAudioMgr>.Instance.setEnabledBGM(!OG.Datastore.db.isMusicOff);
		musicButton.GetComponent<Image>().sprite = OG.Datastore.db.isMusicOff ? CannonHero.Instance.musicOff : CannonHero.Instance.musicOn;
	}
}
