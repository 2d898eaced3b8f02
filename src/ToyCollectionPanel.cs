/*
 * Shows the player's toy collection by activating a colored toy GameObject for each ToyN flag set
 * on GameManager. Both buttons play a click sound and return to the main menu, and the map button
 * then opens the selection scene.
 */
using UnityEngine;

public class ToyCollectionPanel : BasePanel
{

	public GameObject[] coloredToys;

	void Start () 
	{
		// The toys are only checked once, when the panel starts, so flags set while it stays open
		// are not shown until it is rebuilt.
		ToysDataStore ();
	}
	
	void Update () 
	{

	}


	
	public void OnHomeButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}


	/// <summary>
	/// Popping back to the main menu first means the selection scene is pushed onto a stack holding
	/// only the main menu.
	/// </summary>
	public void OnMapButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();

		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);

		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}

	/// <summary>
	/// Flag ToyN maps to coloredToys[N - 1], so the array needs at least 27 entries in the same
	/// order. Objects are only switched on here and never off, so unowned toys keep whatever state
	/// the scene gives them.
	/// </summary>
	void ToysDataStore()
	{
		if(Singleton<GameManager>.Instance.Toy1)
		{
			coloredToys[0].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy2)
		{
			coloredToys[1].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy3)
		{
			coloredToys[2].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy4)
		{
			coloredToys[3].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy5)
		{
		 coloredToys[4].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy6)
		{
		  coloredToys[5].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy7)
		{
			coloredToys[6].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy8)
		{
			coloredToys[7].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy9)
		{
			coloredToys[8].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy10)
		{
			coloredToys[9].SetActive(true);
		}
		if(Singleton<GameManager>.Instance.Toy11)
		{
			coloredToys[10].SetActive(true);
		}
		if(Singleton<GameManager>.Instance.Toy12)
		{
			coloredToys[11].SetActive(true);
		}
		if(Singleton<GameManager>.Instance.Toy13)
		{
			coloredToys[12].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy14)
		{
			coloredToys[13].SetActive(true);
		}
		if(Singleton<GameManager>.Instance.Toy15)
		{
			coloredToys[14].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy16)
		{
			coloredToys[15].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy17)
		{
			coloredToys[16].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy18)
		{
			coloredToys[17].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy19)
		{
			coloredToys[18].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy20)
		{
			coloredToys[19].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy21)
		{
			coloredToys[20].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy22)
		{
			coloredToys[21].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy23)
		{
			coloredToys[22].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy24)
		{
			coloredToys[23].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy25)
		{
			coloredToys[24].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy26)
		{
			coloredToys[25].SetActive(true);
		}

		if(Singleton<GameManager>.Instance.Toy27)
		{
			coloredToys[26].SetActive(true);
		}
	}


}
