/*
 * Shows one hint line, picked at random by the stored best score, over a backing box sized to that
 * text. The box fades in and the text pulses in a loop; Dismiss stops those tweens and fades both
 * out. ShowTips and ShowWords fill howText before calling Show, which reads the text to size the
 * box, so the text must be set first.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowInfoHUD : MonoBehaviour
{
	public GameObject view;
	public Text howText;
	public Image howImage;
	
	/// <summary>
	/// Tween duration in seconds: the box fade-in in Show, and half of it (0.25s) for each fade-out
	/// in Dismiss.
	/// </summary>
	private float spd = 0.5f;
	
	public void Reset () {
		view.SetActive(true);
	}
	
	private void Show () {
		view.SetActive(true);
		// Width is 12.5 per character of the first line and height is 40 per line, capped at two.
		// For example "tips: hire more heros!" has 22 characters and no newline, giving 275 by 40.
		howImage.rectTransform.sizeDelta = new Vector2(12.5f * howText.text.Split('\n')[0].Length, 40*(howText.text.Contains("\n")?2:1));
		LeanTween.alpha(howImage.gameObject, 0.2f, spd);
		howText.color = new Color(howText.color.r, howText.color.g, howText.color.b, 1);
		// Pulses toward half alpha and back forever, so Dismiss must cancel it before fading out.
		LeanTween.alpha(howText.gameObject, 0.5f, 0.5f).setLoopPingPong();
	}
	
	public void ShowTips () {
		UpdateTips();
		Show();
	}
	
	public void ShowWords () {
		UpdateWords();
		Show();
	}
	
	public void Dismiss () {
		LeanTween.cancel(howText.gameObject);
		LeanTween.cancel(howImage.gameObject);
		LeanTween.alpha(howText.gameObject, 0, spd/2);
		LeanTween.alpha(howImage.gameObject, 0, spd/2);
	}
	
	
	private void UpdateTips () {
		// A best score of 5 to 49 picks one of five tips and below 5 one of two. A best of 50 or
		// more clears the text, so Show sizes the box to zero width.
		if (OG.Datastore.db.bestScore >= 5 && OG.Datastore.db.bestScore < 50) {
			switch (Random.Range(0, 100) % 5) {
			case 0:
				howText.text = "tips: shoot the head to score more!";
				break;
			case 1:
				howText.text = "tips: 3 headshots in a row\n gives fever power";
				break;
			case 2:
				howText.text = "tips: fever power gives\n an ultra shot!";
				break;
			case 3:
				howText.text = "tips: kill enemies to get coins!";
				break;
			case 4:
				howText.text = "tips: hire more heros!";
				break;
			default:
				break;
			}
		}
		else if (OG.Datastore.db.bestScore < 5) {
			switch (Random.Range(0, 100) % 2) {
			case 0:
				howText.text = "tips: shoot the head to score more!";
				break;
			case 1:
				howText.text = "tips: kill enemies to get coins!";
				break;
			default:
				break;
			}
		}
		else {
			howText.text = string.Empty;
		}
	}
	
	
	private void UpdateWords () {
		// The bands test strictly greater, so a best of exactly 100, 50, 10 or 5 falls into the
		// next lower band; a best of 5 or less gets only the aim instructions.
		if (OG.Datastore.db.bestScore > 100) {
			switch (Random.Range(0, 100) % 2) {
			case 0: 
				howText.text = "show us some love! rate us 5 stars!";
				break;
			case 1:
				howText.text = "no one can stop you now.";
				break;
			default:
				howText.text = "BUG! FIX ME!";
				break;
			}
		}
		else if (OG.Datastore.db.bestScore > 50) {
			switch (Random.Range(0, 100) % 3) {
			case 0: 
				howText.text = "show us some love! rate us 5 stars!";
				break;
			case 1:
				howText.text = "no one can stop you now.";
				break;
			case 2:
				// Integer Random.Range excludes its max, so the quoted score is 100 to 149.
				howText.text = "my grandma just scored " + Random.Range(100, 150) + "! beat that!";
				break;
			default:
				howText.text = "BUG! FIX ME!";
				break;
			}			
		}
		else if (OG.Datastore.db.bestScore > 10) {
			switch (Random.Range(0, 100) % 3) {
			case 0: 
				howText.text = "brilliant headshots!";
				break;
			case 1:
				howText.text = "seriously? you can do better than that!";
				break;
			case 2:
				howText.text = "my grandma just scored " + Random.Range(50, 100) + "! beat that!";
				break;
			default:
				howText.text = "BUG! FIX ME!";
				break;
			}
		}
		else if (OG.Datastore.db.bestScore > 5) {
			switch (Random.Range(0, 100) % 3) {
			case 0: 
				howText.text = "tap & hold anywhere to aim, \nthen release to fire.\u0003";
				break;
			case 1:
				howText.text = "seriously? you can do better than that!";
				break;
			case 2:
				howText.text = "my grandma just scored " + Random.Range(10, 30) + "! beat that!";
				break;
			default:
				howText.text = "BUG! FIX ME!";
				break;
			}
		}
		else {
			howText.text = "tap & hold anywhere to aim, \nthen release to fire.\u0003";
		}
	}
}
