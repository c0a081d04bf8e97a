/*
 * Shows or hides the assigned view object, and subclasses override Open and Close to wrap
 * transitions around that.
 */
using UnityEngine;

public class BaseScene : MonoBehaviour {

	public GameObject view;

	public void HideView()
	{
		view.gameObject.SetActive(false);
	}

	public void ShowView()
	{
		view.gameObject.SetActive(true);
	}

	virtual public void Open()
	{
		this.ShowView();
	}

	virtual public void Close()
	{
		this.HideView();
	}
}
