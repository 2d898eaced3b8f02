using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens the game's panels as a stack under itself: a pushed panel covers the ones below, which stay
/// active, and popping destroys the top one.
/// </summary>
public class GameNavigationController : MonoBehaviour {

	public enum GameState
	{
		MainMenu,
		SelectionScene,
		EggWashingPanel,
		EggDecorationPanel,
		EggHatchingPanel,
		ToyCollectionPanel,
		Store,
		StoreCongratsPopup,
		Congratulations,
		RateUs,
		PrivacyPolicy,
		DailyBonusPopup,
		WatchVideoPopUp,
		TryLaterVideoPopup
	}

	static GameNavigationController instance;

	/// <summary>
	/// One prefab per GameState, in the order of the enum.
	/// </summary>
	public GameObject[] panelPrefabs;

	private List<GameObject> openPanels = new List<GameObject>();

	public static GameNavigationController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<GameNavigationController>();
			}
			return instance;
		}
	}

	void Start () {
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel (GameState state) {
		GameObject panel = Instantiate(panelPrefabs[(int)state], transform);
		panel.name = state.ToString();
		openPanels.Add(panel);
	}

	public void PopMenu () {
		int top = openPanels.Count - 1;
		GameObject panel = openPanels[top];
		openPanels.RemoveAt(top);
		Destroy(panel);
	}

	/// <summary>
	/// Pops until that state is on top, or until nothing is left when it is not open.
	/// </summary>
	public void PopMenuToState (GameState state) {
		while (openPanels.Count > 0 && openPanels[openPanels.Count - 1].name != state.ToString())
		{
			PopMenu();
		}
	}
}
