/*
 * Drives the egg-hatching scene as a chain of steps. The player taps a lock, starts the machine,
 * opens it, then taps the egg until it breaks and shows a toy. Each handler enables the collider
 * or gesture hint for the next step, and Invoke schedules the timed parts. Start picks a random
 * toy and loads textures chosen by indices held in the GameManager singleton. That same toy index
 * later decides whether the add-to-collection button stays visible and which owned-toy flag is
 * set.
 */
using UnityEngine;
using System;

public class EggHatchingPanel : BasePanel {
	
	/// <summary>
	/// Its forward tween runs while the machine operates; at the end of the run it is disabled, not
	/// reversed.
	/// </summary>
	public TweenRotation machine;
	public GameObject startButton;
	/// <summary>
	/// Handlers use these elements by position. Elements 0 and 1 carry rotation tweens played with
	/// the lock. Element 2 carries a position tween and the box collider. Elements 3 and 4 carry
	/// rotation tweens spun during the run. Element 5 is active only during the run, and element 7
	/// only between the run's end and OnLockOpen. Reordering the array in the scene changes what
	/// each handler moves.
	/// </summary>
	public GameObject[] machineObjects;
	public GameObject gestureLock;
	public GameObject machinePanel;
	/// <summary>
	/// Element 0 is shown when the machine opens and is replaced by elements 1 and 2 on the second
	/// tap. Elements 0 and 1 need box colliders, element 1 needs a position tween, and elements 1
	/// and 2 need alpha tweens.
	/// </summary>
	public GameObject[] eggHatch;
	public GameObject egg;
	public GameObject starbrust;
	public GameObject animationSmoke;
	public UITexture toyTexture;
	public UITexture jewelry;
	public UITexture ribon;
	public UITexture stickers;
	public GameObject finalScreenPanel;
	
	public GameObject gestureEgg;
	
	public GameObject addToToyCollectionButton;
	
	public GameObject uiPanel;
	
	public GameObject logos;
	
	public GameObject buttons;
	
	/// <summary>
	/// Counts taps on the egg; only the values 2 and 4 change the scene. It is not reset in this
	/// class, so the break sequence plays once per instance.
	/// </summary>
	private int eggHatchInt=0;
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so this is 0 to 26, one value per
	/// flag Toy1 to Toy27. Toy n maps to flag Toy(n+1).
	/// </summary>
	private int randomToyInt;
	
	void Start () {
		randomToyInt=UnityEngine.Random.Range(0, 27);
		// Each path is a folder name plus an index. If no asset exists for an index,
		// Resources.Load returns null and that texture is left empty.
		toyTexture.mainTexture=Resources.Load<Texture>("Toys/"+randomToyInt);
		jewelry.mainTexture=Resources.Load<Texture>("Jewelry/"+Singleton<GameManager>.Instance.jewelryIndex);
		ribon.mainTexture=Resources.Load<Texture>("RibbonsMask/"+Singleton<GameManager>.Instance.ribonMaskIndex);
		stickers.mainTexture=Resources.Load<Texture>("Stickers/"+Singleton<GameManager>.Instance.stickerIndex);
		egg.GetComponent<UITexture>().mainTexture=Resources.Load<Texture>("Egg/"+Singleton<GameManager>.Instance.characterSelectionIndex);
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// First step of the chain: makes element 2 tappable and shows the lock hint, which
	/// OnLockPressed hides again.
	/// </summary>
	public void OnMachineSet () {
		machineObjects[2].GetComponent<BoxCollider>().enabled=true;
		gestureLock.SetActive(true);
	}
	
	/// <summary>
	/// Plays the three lock tweens forward and swaps the hint for the start button; OnLockOpen
	/// later plays the same three tweens in reverse.
	/// </summary>
	public void OnLockPressed () {
		machineObjects[0].GetComponent<TweenRotation>().PlayForward();
		machineObjects[1].GetComponent<TweenRotation>().PlayForward();
		machineObjects[2].GetComponent<TweenPosition>().PlayForward();
		gestureLock.SetActive(false);
		startButton.SetActive(true);
	}
	
	/// <summary>
	/// Turns off the collider on element 2 so it ignores taps during the run, and schedules
	/// OnMachineProcessComplete 7 seconds later to end the run.
	/// </summary>
	public void OnStartButtonClicked () {
		machine.PlayForward();
		startButton.SetActive(false);
		machineObjects[3].GetComponent<TweenRotation>().PlayForward();
		machineObjects[4].GetComponent<TweenRotation>().PlayForward();
		machineObjects[5].SetActive(true);
		machineObjects[2].GetComponent<BoxCollider>().enabled=false;
		Invoke ("OnMachineProcessComplete", 7.0f);
		Singleton<SoundManager>.Instance.PlayMachineSound();
	}
	
	/// <summary>
	/// Freezes the spinning parts by disabling their tweens instead of reversing them, then brings
	/// back the lock hint so the player can open the machine.
	/// </summary>
	private void OnMachineProcessComplete () {
		machine.enabled=false;
		machineObjects[3].GetComponent<TweenRotation>().enabled=false;
		machineObjects[4].GetComponent<TweenRotation>().enabled=false;
		machineObjects[5].SetActive(false);
		machineObjects[7].SetActive(true);
		gestureLock.SetActive(true);
		Singleton<SoundManager>.Instance.StopInGameLoop();
	}
	
	/// <summary>
	/// Reverses the lock tweens and swaps the machine's egg for eggHatch[0]. Two timers start from
	/// this call: smoke and the open sound at 1 s, and OnMacineReverse at 3 s. OnMacineReverse
	/// hides the smoke and makes the egg tappable 1 s later, at 4 s in total.
	/// </summary>
	public void OnLockOpen () {
		machineObjects[0].GetComponent<TweenRotation>().PlayReverse();
		machineObjects[1].GetComponent<TweenRotation>().PlayReverse();
		machineObjects[2].GetComponent<TweenPosition>().PlayReverse();
		machineObjects[7].SetActive(false);
		gestureLock.SetActive(false);
		egg.SetActive(false);
		eggHatch[0].SetActive(true);
		Invoke ("OnMacineReverse", 3);
		Invoke("OnAnimationsEnable",1.0f);
	}
	
	private void OnAnimationsEnable () {
		animationSmoke.SetActive(true);
		Singleton<SoundManager>.Instance.PlayMachineOpenSound();
	}
	
	/// <summary>
	/// Picks the third and fourth TweenPosition on machinePanel by component order, so adding or
	/// reordering TweenPosition components on that object changes which tweens play.
	/// </summary>
	private void OnMacineReverse () {
		eggHatch[0].GetComponent<TweenColor>().PlayForward();
		machinePanel.GetComponents<TweenPosition>()[2].PlayForward();
		machinePanel.GetComponents<TweenPosition>()[3].PlayForward();
		starbrust.SetActive(true);
		animationSmoke.SetActive(false);
		Invoke("OnEggBreakEnable",1.0f);
	}
	
	/// <summary>
	/// Enables colliders on both egg elements so taps can reach OnEggBreakClicked. eggHatch[1]
	/// stays tappable after eggHatch[0] is hidden on the second tap.
	/// </summary>
	private void OnEggBreakEnable () {
		eggHatch[0].GetComponent<BoxCollider>().enabled=true;
		eggHatch[1].GetComponent<BoxCollider>().enabled=true;
		gestureEgg.SetActive(true);
	}
	
	/// <summary>
	/// Every tap plays the smash sound. Taps 1 and 3 change nothing else. Tap 2 swaps eggHatch[0]
	/// for elements 1 and 2. Tap 4 moves element 1, hides the hint and schedules OnEggVanished at
	/// 1.5 s. Because the checks use equality, later taps only replay the sound.
	/// </summary>
	public void OnEggBreakClicked () {
		eggHatchInt++;
		Singleton<SoundManager>.Instance.PlayEggSmashingSound();
		if(eggHatchInt==2)
		{
			eggHatch[1].SetActive(true);
			eggHatch[2].SetActive(true);
			eggHatch[0].SetActive(false);
		}
		
		if(eggHatchInt==4)
		{
			eggHatch[1].GetComponent<TweenPosition>().PlayForward();
			gestureEgg.SetActive(false);
			Invoke("OnEggVanished",1.5f);
			Singleton<SoundManager>.Instance.PlayFullEggSmashedSound();
		}
	}
	
	/// <summary>
	/// Fades out both remaining egg elements, then opens the final screen 1.5 s later, so the toy
	/// appears 3 s after the fourth tap.
	/// </summary>
	private void OnEggVanished () {
		eggHatch[1].GetComponent<TweenAlpha>().PlayForward();
		eggHatch[2].GetComponent<TweenAlpha>().PlayForward();
		Singleton<SoundManager>.Instance.PlayToyShowSound();
		Invoke("OnFinalScreen",1.5f);
	}
	
	/// <summary>
	/// Sets the add button's visibility as the result panel appears, before the player can press
	/// it; the interstitial follows 1.5 s later.
	/// </summary>
	private void OnFinalScreen () {
		finalScreenPanel.SetActive(true);
		OnAddToCollectionButtonEnables();
		EmitShineParticles.Instance.EmitTheParticles();
		Singleton<SoundManager>.Instance.PlayFinalSound();
		uiPanel.SetActive(false);
		
		Invoke("ShowAd",1.5f);
	}
	
	private void ShowAd () {
		AdvertisementManager._instance.showInterstitialAD(AdvertisementManager.admobAds.adType.GAMEOVER);
	}
	
	/// <summary>
	/// Saves the flag before navigating. It then pops back to the main menu and pushes the
	/// collection, so the collection panel sits above the main menu.
	/// </summary>
	public void OnSaveToToyCollection () {
		OnToysDataSave();
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ToyCollectionPanel);
	}
	
	public void OnHomeButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
	}
	
	/// <summary>
	/// Shows the logos and hides the buttons for the shared screenshot. The swap lasts only 0.5 s,
	/// until OnButtonEnable restores both.
	/// </summary>
	public void OnShareButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		logos.SetActive(true);
		buttons.SetActive(false);
		NativeShare.Instance.ShareScreenshotWithText("Hey, Checkout this awesome Egg Surprise game, its just amazing."+"https://play.google.com/store/apps/details?id=" + Constants.GAME_BUNDLE_ID + "&hl=en");
		Invoke("OnButtonEnable",0.5f);
	}
	
	private void OnButtonEnable () {
		logos.SetActive(false);
		buttons.SetActive(true);
	}
	
	public void OnMoreGamesButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}
	
	public void OnRateUsButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}
	
	public void OnMapButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}
	
	/// <summary>
	/// Hides the add-to-collection button when the drawn toy is already owned, checking only the
	/// flag that matches randomToyInt (0 maps to Toy1, 26 to Toy27). It never activates the button,
	/// only hides it.
	/// </summary>
	private void OnAddToCollectionButtonEnables () {
		if(randomToyInt==0 && Singleton<GameManager>.Instance.Toy1)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==1 && Singleton<GameManager>.Instance.Toy2)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==2 && Singleton<GameManager>.Instance.Toy3)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==3 && Singleton<GameManager>.Instance.Toy4)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==4 && Singleton<GameManager>.Instance.Toy5)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==5 && Singleton<GameManager>.Instance.Toy6)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==6 && Singleton<GameManager>.Instance.Toy7)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==7 && Singleton<GameManager>.Instance.Toy8)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==8 && Singleton<GameManager>.Instance.Toy9)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==9 && Singleton<GameManager>.Instance.Toy10)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==10 && Singleton<GameManager>.Instance.Toy11)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==11 && Singleton<GameManager>.Instance.Toy12)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==12 && Singleton<GameManager>.Instance.Toy13)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==13 && Singleton<GameManager>.Instance.Toy14)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==14 && Singleton<GameManager>.Instance.Toy15)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==15 && Singleton<GameManager>.Instance.Toy16)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==16 && Singleton<GameManager>.Instance.Toy17)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==17 && Singleton<GameManager>.Instance.Toy18)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==18 && Singleton<GameManager>.Instance.Toy19)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==19 && Singleton<GameManager>.Instance.Toy20)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==20 && Singleton<GameManager>.Instance.Toy21)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==21 && Singleton<GameManager>.Instance.Toy22)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==22 && Singleton<GameManager>.Instance.Toy23)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==23 && Singleton<GameManager>.Instance.Toy24)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==24 && Singleton<GameManager>.Instance.Toy25)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==25 && Singleton<GameManager>.Instance.Toy26)
		{
			addToToyCollectionButton.SetActive(false);
		}
		
		if(randomToyInt==26 && Singleton<GameManager>.Instance.Toy27)
		{
			addToToyCollectionButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Marks the drawn toy as owned by setting the one matching flag; for example, randomToyInt 4
	/// sets Toy5. Flags that are already set stay true.
	/// </summary>
	private void OnToysDataSave () {
		if(randomToyInt==0)
		{
			Singleton<GameManager>.Instance.Toy1=true;
		}
		
		if(randomToyInt==1)
		{
			Singleton<GameManager>.Instance.Toy2=true;
		}
		
		if(randomToyInt==2)
		{
			Singleton<GameManager>.Instance.Toy3=true;
		}
		
		if(randomToyInt==3)
		{
			Singleton<GameManager>.Instance.Toy4=true;
		}
		
		if(randomToyInt==4)
		{
			Singleton<GameManager>.Instance.Toy5=true;
		}
		
		if(randomToyInt==5)
		{
			Singleton<GameManager>.Instance.Toy6=true;
		}
		
		if(randomToyInt==6)
		{
			Singleton<GameManager>.Instance.Toy7=true;
		}
		
		if(randomToyInt==7)
		{
			Singleton<GameManager>.Instance.Toy8=true;
		}
		
		if(randomToyInt==8)
		{
			Singleton<GameManager>.Instance.Toy9=true;
		}
		
		if(randomToyInt==9)
		{
			Singleton<GameManager>.Instance.Toy10=true;
		}
		
		if(randomToyInt==10)
		{
			Singleton<GameManager>.Instance.Toy11=true;
		}
		
		if(randomToyInt==11)
		{
			Singleton<GameManager>.Instance.Toy12=true;
		}
		
		if(randomToyInt==12)
		{
			Singleton<GameManager>.Instance.Toy13=true;
		}
		
		if(randomToyInt==13)
		{
			Singleton<GameManager>.Instance.Toy14=true;
		}
		
		if(randomToyInt==14)
		{
			Singleton<GameManager>.Instance.Toy15=true;
		}
		
		if(randomToyInt==15)
		{
			Singleton<GameManager>.Instance.Toy16=true;
		}
		
		if(randomToyInt==16)
		{
			Singleton<GameManager>.Instance.Toy17=true;
		}
		
		if(randomToyInt==17)
		{
			Singleton<GameManager>.Instance.Toy18=true;
		}
		
		if(randomToyInt==18)
		{
			Singleton<GameManager>.Instance.Toy19=true;
		}
		
		if(randomToyInt==19)
		{
			Singleton<GameManager>.Instance.Toy20=true;
		}
		
		if(randomToyInt==20)
		{
			Singleton<GameManager>.Instance.Toy21=true;
		}
		
		if(randomToyInt==21)
		{
			Singleton<GameManager>.Instance.Toy22=true;
		}
		
		if(randomToyInt==22)
		{
			Singleton<GameManager>.Instance.Toy23=true;
		}
		
		if(randomToyInt==23)
		{
			Singleton<GameManager>.Instance.Toy24=true;
		}
		
		if(randomToyInt==24)
		{
			Singleton<GameManager>.Instance.Toy25=true;
		}
		
		if(randomToyInt==25)
		{
			Singleton<GameManager>.Instance.Toy26=true;
		}
		
		if(randomToyInt==26)
		{
			Singleton<GameManager>.Instance.Toy27=true;
		}
	}
}
