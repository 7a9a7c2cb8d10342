/*
 * Drives the in-level settings panel. Each button dispatches on its object name to toggle sound,
 * music or recording, or to close the panel. A sound or music toggle flips its UserPrefs flag,
 * swaps the button sprite between its plain and -p variant, applies the change through
 * SoundManager and saves at once. Sprites come from a ReferenceScript, taken from an existing
 * Referrer object or created from the Referrer prefab in Resources.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSettingsListener : MonoBehaviour {
	
	/// <summary>
	/// Found by tag so that whichever listener handles a click can update these buttons' sprites.
	/// </summary>
	private GameObject btnMusic;
	private GameObject btnSound;
	private ReferenceScript references;
	// Use this for initialization
	void Start () 
	{
		//Initialising the components
		btnMusic = GameObject.FindWithTag ("btnMusic");
		btnSound = GameObject.FindWithTag ("btnSound");
		if(GameObject.FindWithTag("Referrer")==null)
		{
			GameObject go=(GameObject)Instantiate(Resources.Load("Referrer"));
			references=go.GetComponent<ReferenceScript>();
		}
		else
		{
			references=GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}
		
		// Only the btn_Cancel instance enables the background and matches both sprites to the
		// saved preferences, using the -p sprite when a setting is off.
		if (gameObject.name.Equals ("btn_Cancel")) {
			SingeltonBase<SubMenuManager>.Instance.EnableBackground ();
			if (!UserPrefs.isSound) {
				btnSound.GetComponent<Image> ().sprite = references.GetSprite ("Sound-p");
			} else {
				btnSound.GetComponent<Image> ().sprite = references.GetSprite ("Sound");
			}
			if (!UserPrefs.isMusic) {
				btnMusic.GetComponent<Image> ().sprite = references.GetSprite ("Music-p");
			}

			else {
				btnMusic.GetComponent<Image> ().sprite = references.GetSprite ("Music");
			}

		}
		
	}
	
	//Handles all the button clicks that occur in the settings panel
	public void BtnOnClick()
	{
		if (name.Equals ("SoundToggle")) {

			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetSound();
		} 
		else if (name.Equals ("MusicToggle")) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetMusic();
		} 
		else if (name.Equals ("RecordingToggle"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SetRecording();
		}
		else if (name.Equals ("btn_Cancel")) 
		{
			Close();
		}
	}

	public void SetSound(){
		if (UserPrefs.isSound) {
			UserPrefs.isSound = false;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound-p");
			SingeltonBase<SoundManager>.Instance.MuteSound();
		} 
		
		else {
			UserPrefs.isSound = true;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("Sound");
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		UserPrefs.Save ();
		
	}
	
	public void SetMusic()
	{
		if (UserPrefs.isMusic)
		{

			UserPrefs.isMusic = false;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("Music-p");
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		}
		
		else 
		{
			UserPrefs.isMusic = true;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("Music");
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		UserPrefs.Save ();
		
	}
	/// <summary>
	/// Only flips and saves the preference; no sprite or audio changes here.
	/// </summary>
	public void SetRecording(){
		if (UserPrefs.recordEnabled) {
			UserPrefs.recordEnabled = false;
		}
		
		else {
			UserPrefs.recordEnabled = true;
		}

		UserPrefs.Save ();
		
	}
	public void Close()
	{

		// Two separate ChangeState calls: first the click sound, then the MAINMENU game state.
		Destroy (GameObject.FindWithTag ("LevelSettings"));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
	
	}
	
}
