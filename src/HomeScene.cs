/*
 * Drives the home menu. Open shows the view, fades in the title, best score and buttons, and
 * slides the buttons back to the positions recorded in Awake. OnOpenEnd then shows the
 * new-character note, starts the title bob and enables Play. Close reverses this: it disables Play
 * first, fades the items out and slides the buttons left, and hides the view only once the sound
 * button's slide completes. The sound and music toggles flip flags on Datastore.db, pass their
 * negation to the audio manager and swap the icon.
 */
using UnityEngine;
using static OG;
using Rentelor;
using UnityEngine.UI;

public class HomeScene : BaseScene {

	public Image titleImage;
	public GameObject bestGroup;
	public Text bestText;
	public Image bestImage;
	public Image black_mask;
	public Image newCharNoteImage;
	public Button playButton;
	public Button rateButton;
	public Button musicButton;
	public Button soundButton;
	public Button creditButton;
	public Button shopButton;

	/// <summary>
	/// Laid-out local positions captured in Awake; Open slides the buttons back to their x values
	/// and resets the title to its position.
	/// </summary>
	private Vector3 ori_rateButton_pos;
	private Vector3 ori_credit_pos;
	private Vector3 ori_shop_pos;
	private Vector3 ori_sound_pos;
	private Vector3 ori_music_pos;
	private Vector3 ori_title_pos;

	/// <summary>
	/// Duration in seconds of every fade and slide in Open and Close.
	/// </summary>
	private float spd = 0.5f;

	/// <summary>
	/// Runs before any Close has offset the buttons, so the recorded positions are the layout from
	/// the scene.
	/// </summary>
	private void Awake()
	{
		this.ori_rateButton_pos = this.rateButton.transform.localPosition;
		this.ori_credit_pos = this.creditButton.transform.localPosition;
		this.ori_sound_pos = this.soundButton.transform.localPosition;
		this.ori_music_pos = this.musicButton.transform.localPosition;
		this.ori_shop_pos = this.shopButton.transform.localPosition;
		this.ori_title_pos = this.titleImage.transform.localPosition;
	}

	public override void Open()
	{
		base.Open();

		// Set button icon
		this.soundButton.GetComponent<Image>().sprite = Datastore.db.isSoundOff ?
			CannonHero.Instance.soundOff : CannonHero.Instance.soundOn;
		this.musicButton.GetComponent<Image>().sprite = Datastore.db.isMusicOff ?
			CannonHero.Instance.musicOff : CannonHero.Instance.musicOn;

		this.newCharNoteImage.gameObject.SetActive(false);

		// For example, a best score of 12 shows "BEST 12".
		this.bestText.text = "BEST " + Datastore.db.bestScore;
		// Ends the title's bob from an earlier open and puts it back at its laid-out height, so
		// OnOpenEnd starts a single bob again.
		LeanTween.cancel(this.titleImage.gameObject);
		this.titleImage.transform.localPosition = this.ori_title_pos;
		
		// The mask starts opaque and fades to clear over one second, twice as long as the
		// 0.5-second fades of the menu items.
		this.black_mask.color = Color.black;
		LeanTween.alpha(this.black_mask.gameObject, 0,1);
		
		LeanTween.alpha(this.titleImage.gameObject,1,this.spd);
		LeanTween.alpha(this.bestText.gameObject,1,this.spd);
		LeanTween.alpha(this.bestImage.gameObject,1,this.spd);
		LeanTween.alpha(this.rateButton.gameObject,1,this.spd);
		LeanTween.alpha(this.musicButton.gameObject,1,this.spd);
		LeanTween.alpha(this.soundButton.gameObject,1,this.spd);
		LeanTween.alpha(this.creditButton.gameObject,1,this.spd);
		LeanTween.alpha(this.shopButton.gameObject,1,this.spd);
		
		
		LeanTween.moveLocalX(this.creditButton.gameObject,this.ori_credit_pos.x,this.spd);
		LeanTween.moveLocalX(this.rateButton.gameObject,this.ori_rateButton_pos.x,this.spd);
		LeanTween.moveLocalX(this.shopButton.gameObject,this.ori_shop_pos.x,this.spd);
		LeanTween.moveLocalX(this.musicButton.gameObject,this.ori_music_pos.x,this.spd);
		// Only the sound button's tween carries the callback; all five slides share spd, so they
		// finish together.
		LeanTween.moveLocalX(this.soundButton.gameObject,this.ori_sound_pos.x,this.spd).setOnComplete(()=>{
			this.OnOpenEnd();
		});
	}
	
	void OnOpenEnd()
	{
		// The note waits until the slide-in ends, since Open hides it at the start.
		this.newCharNoteImage.gameObject.SetActive(Datastore.db.hasNewCharacter);
		
		Tech.OGCrossSell_HomeScene_OnEnable();
		Tech.OGBackdoor_SettingScene_OnDisable();
		
		// Bobs 5 units above its current height and back each second, looping until the next Open
		// cancels it.
		LeanTween.moveLocalY(this.titleImage.gameObject,this.titleImage.transform.localPosition.y+5,1).setLoopPingPong();
		// Play stays disabled from Close until the open animation has finished.
		this.playButton.interactable = true;		
	}
	
	public override void Close()
	{
		// Disabled first so Play cannot be pressed while the menu animates out.
		this.playButton.interactable = false;

		LeanTween.alpha(this.titleImage.gameObject,0,this.spd);
		LeanTween.alpha(this.bestText.gameObject,0,this.spd);
		LeanTween.alpha(this.bestImage.gameObject,0,this.spd);
		LeanTween.alpha(this.rateButton.gameObject,0,this.spd);
		LeanTween.alpha(this.musicButton.gameObject,0,this.spd);
		LeanTween.alpha(this.soundButton.gameObject,0,this.spd);
		LeanTween.alpha(this.creditButton.gameObject,0,this.spd);
		LeanTween.alpha(this.shopButton.gameObject,0,this.spd);
		
		
		// Offsets shrink from 700 to 300 over the same duration, so the credit button travels
		// fastest and the sound button slowest.
		LeanTween.moveLocalX(this.creditButton.gameObject,this.ori_credit_pos.x - 700,this.spd);
		LeanTween.moveLocalX(this.rateButton.gameObject,this.ori_rateButton_pos.x - 600,this.spd);
		LeanTween.moveLocalX(this.shopButton.gameObject,this.ori_shop_pos.x - 500,this.spd);
		LeanTween.moveLocalX(this.musicButton.gameObject,this.ori_music_pos.x - 400,this.spd);
		LeanTween.moveLocalX(this.soundButton.gameObject,this.ori_sound_pos.x - 300,this.spd).setOnComplete(()=>
		                                                                                                     {
			OnCloseEnd();
		});
	}

	private void OnCloseEnd()
	{
		// Hiding the view waits until this point so the fade and slide stay visible; hiding it
		// directly in Close would cut them off.
		base.Close();
	}

	public void OnPlayClicked()
	{
		Root.StartGame();
	}

	public void OnShopClicked()
	{
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);

		Root.EnterShop();

		this.newCharNoteImage.gameObject.SetActive(false);
		// Clearing the stored flag keeps OnOpenEnd from showing the note again on the next Open.
		Datastore.db.hasNewCharacter = false;
	}
	
	public void OnCreditClicked()
	{
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		Root.EnterCredit();
	}

	public void OnRateClicked()
	{
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		RateUs.ShowNonincentRateUs();
	}
	
	public void OnSoundClicked()
	{
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		
		// Datastore.db stores the off state, so the audio manager receives its negation as the
		// enabled flag.
		Datastore.db.isSoundOff = !Datastore.db.isSoundOff;
		Singleton<OGAudioMgr>.Instance.setEnabledSFX(!Datastore.db.isSoundOff);
		
		// Uses the same mapping as Open, so the icon matches the new state at once.
		this.soundButton.GetComponent<Image>().sprite = Datastore.db.isSoundOff ? 
			CannonHero.Instance.soundOff : CannonHero.Instance.soundOn;
	}
	
	public void OnMusicClicked()
	{
		Singleton<OGAudioMgr>.Instance.playSFX(CannonHero.Instance.clickSFXAudio, "pitch", 1f, "volume", 1f);
		
		// Same off-flag and negation scheme as OnSoundClicked, applied to background music.
		Datastore.db.isMusicOff = !Datastore.db.isMusicOff;
		Singleton<OGAudioMgr>.Instance.setEnabledBGM(!Datastore.db.isMusicOff);
		
		this.musicButton.GetComponent<Image>().sprite = Datastore.db.isMusicOff ? 
			CannonHero.Instance.musicOff : CannonHero.Instance.musicOn;
	}
}
