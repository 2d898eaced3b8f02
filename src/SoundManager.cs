/*
 * Central audio player that survives scene loads and is reached through its singleton instance.
 * Its own AudioSource carries one background track at a time plus overlapping one-shot effects.
 * Meanwhile inGameLoopAudioSource plays one action sound at a time, each new one stopping the
 * last. Every play method checks that its clip is assigned and does nothing if it is not. Mute and
 * unmute set both sources and the isSound flag, which Start reads once to set the initial mute.
 */
using UnityEngine;

/// <summary>
/// The unchecked GetComponent&lt;AudioSource&gt; calls throughout rely on the AudioSource this
/// attribute guarantees on the object.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class SoundManager : Singleton<SoundManager> {

	/// <summary>
	/// Source for the looping action sounds; it must be assigned, as StopInGameLoop and the mute
	/// methods use it without a check.
	/// </summary>
	public AudioSource inGameLoopAudioSource;
	public AudioSource inGameLoopAudioSource2;
	/// <summary>
	/// Chooses in Start between the menu track (true) and the game track (false).
	/// </summary>
	public bool isMultipleSounds;
	public AudioClip buttonClickSound;
	public AudioClip characterSelectionSound;
	public AudioClip tapButtonSound;
	public AudioClip cameraSound;
	public AudioClip finalSound;
	public AudioClip machineOpenSound;
	public AudioClip toyShowSound;
	public AudioClip eggSmashingSound;
	public AudioClip fullEggSmashSound;
	public AudioClip soapBeatSound;
	public AudioClip showerSound;
	public AudioClip brushSound;
	public AudioClip machineSound;
	public AudioClip fanSound;
	public AudioClip menuBGSound;
	public AudioClip gameBGSound;
	public AudioClip endGameBGSound;
	/// <summary>
	/// Read only in Start; later changes go through PlayMuteSound and PlayUnMuteSound.
	/// </summary>
	public bool isSound=true;

	// Use this for initialization
	void Awake () {

		// Keeps the object, and any audio it is playing, alive across scene loads.
		DontDestroyOnLoad (this.gameObject);
	}

	void Start(){

		if (!isSound) {
			gameObject.GetComponent<AudioSource>().mute=true;
		}else{
			gameObject.GetComponent<AudioSource>().mute=false;
		}

		if( isMultipleSounds){
			PlayMenuBackgroundSound();
		}
		else{
			PlayBackgroundSound();
		}


		// If the chosen background clip was unassigned, this still plays whatever clip the source
		// already holds.
		if(!gameObject.GetComponent<AudioSource>().isPlaying){
			gameObject.GetComponent<AudioSource>().Play();
		}
	}


	public void PlaySoapBeatSound(){
		// Stops the current loop first, so with no soapBeatSound assigned the call just leaves the
		// loop silent.
		StopInGameLoop();

		if(soapBeatSound){
			inGameLoopAudioSource.clip = soapBeatSound;
			inGameLoopAudioSource.Play();
		}

	}

	public void PlayShowerSound(){
		StopInGameLoop();

		if(showerSound){
			inGameLoopAudioSource.clip = showerSound;
			inGameLoopAudioSource.Play();
		}
		
	}

	public void PlayBrushSound(){
		StopInGameLoop();

		if(brushSound){
			inGameLoopAudioSource.clip = brushSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void PlayMachineSound(){
		StopInGameLoop();

		if(machineSound){
			inGameLoopAudioSource.clip = machineSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void PlayFanSound(){
		StopInGameLoop();

		if(fanSound){
			inGameLoopAudioSource.clip = fanSound;
			inGameLoopAudioSource.Play();
		}
	}

	/// <summary>
	/// Stops only the action loop; the background track and one-shots on the main source continue.
	/// </summary>
	public void StopInGameLoop(){
		inGameLoopAudioSource.Stop();
	}

	/// <summary>
	/// Each background method replaces the main source's clip and restarts it from the beginning,
	/// e.g. calling PlayEndGameSound during the game track cuts that track off.
	/// </summary>
	public void PlayBackgroundSound(){

		if (gameBGSound) {
			gameObject.GetComponent<AudioSource>().clip=gameBGSound;
			gameObject.GetComponent<AudioSource>().Play();
		}	
	}


	public void PlayEndGameSound(){

		if(endGameBGSound){
			gameObject.GetComponent<AudioSource>().clip=endGameBGSound;
			gameObject.GetComponent<AudioSource>().Play();
		}
	}

	public void PlayMenuBackgroundSound(){

		if(menuBGSound){

			gameObject.GetComponent<AudioSource>().clip= menuBGSound;
			gameObject.GetComponent<AudioSource>().Play();

		}
	}

	/// <summary>
	/// One-shots play over the current background clip without replacing it, and several can
	/// overlap.
	/// </summary>
	public void PlayButtonClickSound(){
		if (buttonClickSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
		}
	}

	public void PlayCharacterSelectionSound(){
		if (characterSelectionSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(characterSelectionSound);
		}
	}

	public void PlayTapButtonSound(){   
		if (tapButtonSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(tapButtonSound);
		}
	}

	public void PlayCameraSound(){
		if (cameraSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(cameraSound);
		}
	}

	public void PlayFinalSound(){
		if (finalSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(finalSound);
		}
	}

	public void PlayMachineOpenSound(){
		if (machineOpenSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(machineOpenSound);
		}
	}
	public void PlayToyShowSound(){
		if (toyShowSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(toyShowSound);
		}
	}
	public void PlayEggSmashingSound(){
		if (eggSmashingSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(eggSmashingSound);
		}
	}
	public void PlayFullEggSmashedSound(){
		if (fullEggSmashSound) {
			gameObject.GetComponent<AudioSource>().PlayOneShot (fullEggSmashSound);
		}
	}

	public void PlayMuteSound(){

		// Mute touches this object's AudioSource and the in-game loop source that plays the
		// action sounds.
		isSound = false;
		gameObject.GetComponent<AudioSource>().mute=true;
		inGameLoopAudioSource.mute=true;


	}

	/// <summary>
	/// Reverses PlayMuteSound on both sources and sets isSound back to true.
	/// </summary>
	public void PlayUnMuteSound(){

		isSound = true;
		gameObject.GetComponent<AudioSource>().mute=false;
		inGameLoopAudioSource.mute=false;


	}



}
