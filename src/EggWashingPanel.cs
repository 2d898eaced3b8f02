/*
 * Sets up the egg-washing scene: starts background sound, greys out table items 1 and 2, and loads
 * the egg texture for the chosen character; the next button moves on to decoration.
 */
using UnityEngine;

public class EggWashingPanel : BasePanel {
	
	public UITexture[] tableObjects;
	
	public UITexture eggTextures;
	
	void Start () {
		Singleton<SoundManager>.Instance.PlayBackgroundSound();
		tableObjects[1].color=Color.gray;
		tableObjects[2].color=Color.gray;
		eggTextures.mainTexture=Resources.Load<Texture>("Egg/"+Singleton<GameManager>.Instance.characterSelectionIndex);
	}
	
	void Update () {
	
	}
	
	public void OnNextButtonClicked () {
		 Singleton<SoundManager>.Instance.PlayCharacterSelectionSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.EggDecorationPanel);
	}
}
