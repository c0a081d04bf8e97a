/*
 * Holds two independent message slots. Each shows a string in a given color over a
 * half-transparent black box, then fades both to clear over 2s while the group scales from the
 * given size back to 1. Reset hides both slots and sets their colors fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageHUD : MonoBehaviour
{
	public GameObject view;
		
	public GameObject info1Group;
	public Text info1Text;
	public Image info1Image;
	
	public GameObject info2Group;
	public Text info2Text;
	public Image info2Image;
	

	public void Reset () {
		view.SetActive(true);
		
		info1Text.color = new Color(0, 0, 0, 0);
		info1Image.color = new Color(0, 0, 0, 0);
		info1Image.transform.localScale = Vector3.one;
		info1Group.gameObject.SetActive(false);
		
		info2Text.color = new Color(0, 0, 0, 0);
		info2Image.color = new Color(0, 0, 0, 0);
		info2Image.transform.localScale = Vector3.one;
		info2Group.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Earlier tweens are cancelled first, so a new message restarts the fade and scale instead of
	/// competing with a running one; a size of 1 means no scale-in.
	/// </summary>
	public void SetInfo1 (string msg, Color color, float size = 1) {
		
		LeanTween.cancel(info1Text.gameObject);
		LeanTween.cancel(info1Image.gameObject);
		LeanTween.cancel(info1Group.gameObject);
		
		info1Group.gameObject.SetActive(true);
		
		info1Text.text = msg;
		info1Text.color = color;
		info1Image.color = new Color(0, 0, 0, 0.5f);
		
		info1Group.transform.localScale = new Vector3(size, size, 1);
		
		LeanTween.alpha(info1Text.gameObject, 0, 2f);
		LeanTween.alpha(info1Image.gameObject, 0, 2f);
		
		LeanTween.scale(info1Group.gameObject, Vector3.one, 0.25f);
	}
	
	/// <summary>
	/// Follows the same steps as SetInfo1, for the second slot.
	/// </summary>
	public void SetInfo2 (string msg, Color color, float size = 1) {
		
		LeanTween.cancel(info2Text.gameObject);
		LeanTween.cancel(info2Image.gameObject);
		LeanTween.cancel(info2Group.gameObject);
		
		info2Group.gameObject.SetActive(true);
		
		info2Text.text = msg;
		info2Text.color = color;
		info2Image.color = new Color(0, 0, 0, 0.5f);
		
		info2Group.transform.localScale = new Vector3(size, size, 1);
		
		LeanTween.alpha(info2Text.gameObject, 0, 2f);
		LeanTween.alpha(info2Image.gameObject, 0, 2f);
		
		LeanTween.scale(info2Group.gameObject, Vector3.one, 0.25f);
	}
}
