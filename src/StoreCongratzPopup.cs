/*
 * Closes itself: after 5 s it fades out, and 1 s later it pops itself off the navigation stack.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel {
	
	void Start () {
		Invoke("HidePopup",5.0f);
	}
	
	private void HidePopup () {
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke ("PopPanel",1.0f);
	}
	
	private void PopPanel () {
		GameNavigationController.Instance.PopMenu();
	}
}
