/*
 * Sets its SpriteRenderer's sprite to the entry at CannonHero's themeID, and leaves it unchanged
 * when that index is past the array's end.
 */
using UnityEngine;

public class Theme : MonoBehaviour
{
	private SpriteRenderer sr;
		
	public Sprite[] sprites;
	
	private void Awake ()
	{
		sr = GetComponent<SpriteRenderer>();
	}
	
	public void ResetTheme () {
		if (CannonHero.Instance.themeID < sprites.Length) {
			sr.sprite = sprites[CannonHero.Instance.themeID];
		}
	}
}
