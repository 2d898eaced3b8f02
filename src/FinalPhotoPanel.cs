/*
 * Shows the selected character with a random expression. After 7 seconds it starts a loop that
 * relaunches the balloons and picks a new expression every 5 seconds.
 */
using UnityEngine;

public class FinalPhotoPanel : BasePanel {
	
	public GameObject[] characters;
	
	public GameObject[] expressions;
	
	public TweenPosition[] balloons;
	
	void Start () {
		// Range(0, 4) yields 0 to 3, so expressions needs at least four entries.
		int i=UnityEngine.Random.Range(0, 4);
		expressions[i].SetActive(true);
		characters[Singleton<GameManager>.Instance.characterSelectionIndex].SetActive(true);
		Invoke("OnBalloonsUp",7.0f);
	}
	
	void Update () {
	
	}
	
	public void OnFinalSound () {
		Singleton<SoundManager>.Instance.PlayFinalSound();
	}
	
	public void OnNextCharacterButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}

	public void OnHomeButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
	}
	
	public void OnShareButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}
	
	public void OnMoreGamesButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
	}
	
	/// <summary>
	/// Restarts the balloon tweens at indices 1 to 9 from their beginning, hides expressions 0 to 3
	/// and shows one at random. It then schedules itself again.
	/// </summary>
	private void OnBalloonsUp () {
		for(int i=1;i<10;i++)
		{
			balloons[i].ResetToBeginning();
			balloons[i].PlayForward();
		}
		
		for (int i=0;i<4;i++)
		{
			expressions[i].SetActive(false);
		}
		int j=UnityEngine.Random.Range(0, 4);
		expressions[j].SetActive(true);
		Invoke("OnBalloonsUp",5f);
	}
}
