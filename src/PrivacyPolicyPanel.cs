/*
 * Privacy panel whose OK button plays a click and pops the panel off the navigation stack.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel {
	
	void Start () {
	}
	
	public void OnOkButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
