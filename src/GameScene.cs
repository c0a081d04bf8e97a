/*
 * Scene shown during play: it resets the score text to 0 on open and pops the text on each score
 * update. The pause button and the app going to the background both call OG.Root.PauseGame.
 */
using UnityEngine;
using UnityEngine.UI;
using Rentelor;

public class GameScene : BaseScene
{
	public Button pauseButton;
	public GameObject scoreGroup;
	public Text scoreText;
	public Image scoreImage;
	
	public override void Open ()
	{
		base.Open ();
	
		scoreText.text = "0";
	}
	
	public override void Close ()
	{
		base.Close ();
	}
	
	public void SetScore (int val) {
		scoreText.text = val.ToString();
		// The text starts at 1.25 scale so the tween below shrinks it back to 1 over 0.2s, giving
		// a short pop on each change.
		scoreText.transform.localScale = new Vector3(1.25f, 1.25f, 1);
		LeanTween.scale(scoreText.gameObject, Vector3.one, 0.2f);
	}
	
	public void OnPauseClicked () {
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		OG.Root.PauseGame();
	}
	
	private void OnApplicationPause (bool pauseStatus)
	{
        // Only fires while this scene's view is visible, so backgrounding from other scenes does
        // not call PauseGame.
        if (pauseStatus && view.activeInHierarchy) 
		{
			OG.Root.PauseGame();
        }
	}
}
