/*
 * Star-rating controller for the rate-us panel. A star button shows its filled stars and hides the
 * matching empty ones. Half a second later, RateUs opens the store page, saves
 * UserPrefs.isRatesUS, removes the panel and moves to level complete.
 */
using UnityEngine;
using System;

public class RateUsContoller : MonoBehaviour {

	private GameObject filledStarsPanel;
	private GameObject emptyStarsPanel;
	// Use this for initialization
	void Start () {
		filledStarsPanel = GameObject.Find ("FilledStars");
		emptyStarsPanel = GameObject.Find ("EmptyStars");
	}

	//Handles all the button clicks that occur in the rate us panel
	public void BtnOnClick()
	{
		
		// The rating is the last character of the button's name. For a name ending in 4, filled
		// Image1 to Image4 are activated and empty Image1 to Image4 are deactivated.
		for (int k=(int)Char.GetNumericValue (name [name.Length - 1]),j=1; j<=k; j++) {
			filledStarsPanel.transform.FindChild("Image" + j.ToString()).gameObject.SetActive(true);
		}
		
		for (int k=(int)Char.GetNumericValue (name [name.Length - 1]),j=1; j<=k; j++) {
			emptyStarsPanel.transform.FindChild("Image" + j.ToString()).gameObject.SetActive(false);
		}
		
		
		// RateUs runs 0.5 seconds after the stars change, while neverRateUs is set right away.
		Invoke("RateUs",0.5f);
		
		Variables.neverRateUs = true;
	}

	void RateUs()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Rate");

		if(UserPrefs.isAmazonBuild)
		{
			Application.OpenURL ("amzn://apps/android?p=com.brilaro.ultimate.monster");
		}
		else
		{
			Application.OpenURL ("market://details?id=com.brilaro.ultimate.monster");
			
		}
		
		UserPrefs.isRatesUS = true;
		UserPrefs.Save();

		Destroy(GameObject.FindWithTag("RateUs"));

		// This transition plays the button click sound rather than the level completion sound used
		// by LevelRateUsListener.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);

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
