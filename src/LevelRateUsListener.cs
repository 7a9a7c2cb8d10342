/*
 * Handles the rate-us panel: each button dispatches on its own object name and logs a design
 * event. Never, later and cancel close the panel and go to level complete at once. Review and the
 * star buttons save UserPrefs.isRatesUS and call RateUs half a second later, which opens the store
 * page and then goes to level complete. Never also saves isRatesUS.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelRateUsListener : MonoBehaviour {
	private GameObject starsPanel;

	// Use this for initialization
	void Start () {
		starsPanel = GameObject.FindWithTag ("StarsPanel");
		// Only the listener on btn_Never enables the background, but every instance pauses the
		// game and disables the main camera's Radar.
		if (gameObject.name.Equals ("btn_Never")) {
			SingeltonBase<SubMenuManager>.Instance.EnableBackground ();
		}

		GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
		Camera.main.GetComponent<Radar>().enabled=false;
	}

	//Handles all the button clicks that occur in the rate us panel
	public void BtnOnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

		if (name.Equals ("btn_Never")) 
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Never");
			Destroy(GameObject.FindWithTag("RateUs"));
			Variables.neverRateUs=true;
			UserPrefs.isRatesUS = true;
			UserPrefs.Save();

			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}
		else if (name.Equals ("btn_Later")) 
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Later");
			Destroy(GameObject.FindWithTag("RateUs"));

			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		} 
		else if (name.Equals ("btn_Cancel")) 
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Cancel");
			Destroy(GameObject.FindWithTag("RateUs"));

			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);
		}
		
		else if (name.Equals("btn_Review")) 
		{

				Invoke ("RateUs", 0.5f);
				UserPrefs.isRatesUS = true;
				UserPrefs.Save();
		} 
		else 
		{
			// A star button's rating is the last character of its name, so a name ending in 3
			// turns on toggles Image1 to Image3. A non-digit gives -1 from GetNumericValue, and no
			// toggle is switched on.
			for (int i = (int)Char.GetNumericValue (name [name.Length - 1]), j = 1; j <= i; j++) {
				starsPanel.transform.FindChild ("Image" + j.ToString ()).gameObject.GetComponent<Toggle> ().isOn = true;
			}
				Invoke ("RateUs", 0.5f);
				UserPrefs.isRatesUS = true;
				UserPrefs.Save();

		}
	}

	//This function is called when player choses to rate the game
	void RateUs()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Rate");
		// isAmazonBuild chooses which of the two store addresses is opened.
		if(UserPrefs.isAmazonBuild)
		{
			Application.OpenURL ("amzn://apps/android?p=com.brilaro.ultimate.monster");

		}
		else
		{
			Application.OpenURL ("market://details?id=com.brilaro.ultimate.monster");

		}

		UserPrefs.isRatesUS = true;

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);

		Destroy(GameObject.FindWithTag("RateUs"));

	}

	/// <summary>
	/// Opens the store page of the game.
	/// </summary>
	void sendRateUsCall()
	{
		Debug.Log ("sendRateUsCall");
		Application.OpenURL ("market://details?id=com.brilaro.ultimate.monster");
	}
}
