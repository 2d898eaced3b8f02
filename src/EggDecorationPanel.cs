/*
 * Drives the egg decoration screen, where the player picks jewelry, a ribbon mask and a sticker to
 * layer over the egg of the chosen character. Lock state and the chosen indices live on the
 * GameManager singleton. The three Initialize passes read its dictionaries to uncover the unlocked
 * grid slots. Each selection handler either writes the picked index back or, for a locked item,
 * hands it to InAppPurchases and pushes the watch-video popup. The tab buttons switch which side
 * grid is visible, and the next button moves on to the egg hatching panel.
 */
using UnityEngine;

public class EggDecorationPanel : BasePanel {

	/// <summary>
	/// Dictionary entry for the most recent non-Delete selection, kept so a locked item can be
	/// passed on to InAppPurchases.
	/// </summary>
	BaseItem itemsToUnlock;

	/// <summary>
	/// Side grids in tab order: the jewelry, ribbon and sticker tab handlers activate slots 0, 1
	/// and 2, so at least three entries are needed.
	/// </summary>
	public GameObject []sideGrids;

	/// <summary>
	/// Overlay layers on the egg; a selection sets one of these from Resources and Delete sets it
	/// to null.
	/// </summary>
	public UITexture jewelry, ribon, stickers;

	public UITexture eggTextures;

	/// <summary>
	/// Grid slots matched to dictionary entries by enumeration position, not by key.
	/// </summary>
	public GameObject []jewelryInGrid;
	public GameObject []ribbonsInGrid;
	public GameObject []stickerInGrid;

	// Use this for initialization
	void Start () {
		// Every layer starts at 30, the same value the Delete handlers write, so the screen opens
		// with GameManager holding no chosen decorations.
		Singleton<GameManager>.Instance.jewelryIndex = 30;
		Singleton<GameManager>.Instance.ribonMaskIndex = 30;
		Singleton<GameManager>.Instance.stickerIndex = 30;

		// The egg image comes from Resources/Egg by character index, e.g. index 2 loads Egg/2.
		eggTextures.mainTexture = Resources.Load<Texture> ("Egg/" + Singleton<GameManager>.Instance.characterSelectionIndex);

		InitializeJewelryArray ();
		InitializeRibbonArray ();
		InitializeStickerArray ();

	}

	//Something in the UI has changed so need to Reset some things
	void UpdateUIChanges(){
		// Reruns the three passes so newly unlocked slots lose their first child, then plays the
		// shine effect.
		InitializeJewelryArray ();
		InitializeRibbonArray ();
		InitializeStickerArray ();

		EmitShineParticles.Instance.EmitTheParticles ();
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Walks the jewelry dictionary in enumeration order, using counter as the slot index, so the
	/// third key maps to jewelryInGrid[2]. For each unlocked item the slot's first child is
	/// deactivated. Locked items are left alone and nothing is reactivated, so repeated calls can
	/// only hide more children.
	/// </summary>
	public void InitializeJewelryArray(){

		int counter=0;

		
		foreach(string key in Singleton<GameManager>.Instance.jewelryDictionary.Keys){
			
			if(!Singleton<GameManager>.Instance.jewelryDictionary[key].isLocked){
				jewelryInGrid[counter].transform.GetChild(0).gameObject.SetActive(false);
			}
			
			counter++;
		}
		
	}
	
	/// <summary>
	/// Same pass over ribbonDictionary and ribbonsInGrid; the enumeration order of the dictionary
	/// and the order of the slots must line up.
	/// </summary>
	public void InitializeRibbonArray(){

		int counter=0;

			foreach(string key in Singleton<GameManager>.Instance.ribbonDictionary.Keys){

				if(!Singleton<GameManager>.Instance.ribbonDictionary[key].isLocked){
					ribbonsInGrid[counter].transform.GetChild(0).gameObject.SetActive(false);
				}

				counter++;
			}


	}
	
	/// <summary>
	/// Same pass over stickerDictionary and stickerInGrid.
	/// </summary>
	public void InitializeStickerArray(){

		int counter=0;
		
		foreach(string key in Singleton<GameManager>.Instance.stickerDictionary.Keys){
			if(!Singleton<GameManager>.Instance.stickerDictionary[key].isLocked){
				stickerInGrid[counter].transform.GetChild(0).gameObject.SetActive(false);
			}
			counter++;
		}

	}


	/// <summary>
	/// Hides every side grid before showing the jewelry one, so exactly one grid stays visible.
	/// </summary>
	public void OnJewelryButtonClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();

		for(int i=0;i<sideGrids.Length;i++){
			sideGrids[i].SetActive(false);
		}

		sideGrids [0].SetActive (true);

	}

	public void OnRibonMaskButtonClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();

		for(int i=0;i<sideGrids.Length;i++){
			sideGrids[i].SetActive(false);
		}		
		sideGrids [1].SetActive (true);
	}

	public void OnStickersButtonClicked(){
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();

		for(int i=0;i<sideGrids.Length;i++){
			sideGrids[i].SetActive(false);
		}
		sideGrids [2].SetActive (true);
	}

	/// <summary>
	/// Takes the tapped grid object; its name is the dictionary key, so the name alone picks the
	/// item.
	/// </summary>
	public void OnJewelrySelected(GameObject jewelryObj){

		// A slot named Delete clears the jewelry layer and resets its index, with no sound and no
		// dictionary lookup.
		if (jewelryObj.name == "Delete") {
			jewelry.mainTexture = null;
			Singleton<GameManager>.Instance.jewelryIndex = 30;
		} else {

			// The lookup comes before the tap sound, so a name missing from the dictionary throws
			// before any sound plays.
			itemsToUnlock=Singleton<GameManager>.Instance.jewelryDictionary[jewelryObj.name];

			Singleton<SoundManager>.Instance.PlayTapButtonSound ();

			if (!Singleton<GameManager>.Instance.jewelryDictionary [jewelryObj.name].isLocked) {
				jewelry.mainTexture = Resources.Load<Texture> ("Jewelry/" + jewelryObj.name);
				// Unlocked item names must parse as integers, e.g. "4" loads Jewelry/4 and stores
				// 4; a non-numeric name throws FormatException here, after the texture is already
				// set.
				Singleton<GameManager>.Instance.jewelryIndex = int.Parse (jewelryObj.name);
			} else {
				// For a locked item, the entry, its display name and the slot's own texture are
				// stored on InAppPurchases before the popup is pushed, so the popup can read them.
				Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
				Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture=jewelryObj.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}

			}
		
	}

	/// <summary>
	/// Mirrors OnJewelrySelected for the ribbon layer, loading from RibbonsMask and writing
	/// ribonMaskIndex.
	/// </summary>
	public void OnRibonMaskSelected(GameObject ribonObj){

		if (ribonObj.name == "Delete") {
			ribon.mainTexture = null;
			Singleton<GameManager>.Instance.ribonMaskIndex = 30;
		} else {

			itemsToUnlock=Singleton<GameManager>.Instance.ribbonDictionary[ribonObj.name];

			Singleton<SoundManager>.Instance.PlayTapButtonSound ();

			if (!Singleton<GameManager>.Instance.ribbonDictionary [ribonObj.name].isLocked) {
				
				ribon.mainTexture = Resources.Load<Texture> ("RibbonsMask/" + ribonObj.name);
				
				Singleton<GameManager>.Instance.ribonMaskIndex = int.Parse (ribonObj.name);
				
			} else {

				Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
				Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture=ribonObj.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}

		}
	}

	/// <summary>
	/// Mirrors OnJewelrySelected for the sticker layer, loading from Stickers and writing
	/// stickerIndex.
	/// </summary>
	public void OnStickersSelected(GameObject stickerObj){

		if (stickerObj.name == "Delete") {
			stickers.mainTexture = null;
			Singleton<GameManager>.Instance.stickerIndex = 30;
		} else {

			itemsToUnlock=Singleton<GameManager>.Instance.stickerDictionary[stickerObj.name];

			Singleton<SoundManager>.Instance.PlayTapButtonSound ();

			if (!Singleton<GameManager>.Instance.stickerDictionary [stickerObj.name].isLocked) {
				
				stickers.mainTexture = Resources.Load<Texture> ("Stickers/" + stickerObj.name);
				
				Singleton<GameManager>.Instance.stickerIndex = int.Parse (stickerObj.name);
				
			} else {

				Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
				Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture=stickerObj.gameObject.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}

		}
	}

	/// <summary>
	/// The chosen indices remain on GameManager when the hatching panel is pushed; this handler
	/// writes nothing further.
	/// </summary>
	public void OnNextButtonClciked(){

		Singleton<SoundManager>.Instance.PlayCharacterSelectionSound ();
		
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.EggHatchingPanel);
	}

}
