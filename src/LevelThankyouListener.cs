/*
 * Confirms a purchase or restore. Variables.isBtnRestoreSource hides the purchase text for a
 * restore and the unlocked text otherwise, and OK removes the panel by its tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelThankyouListener : MonoBehaviour {

	public UnityEngine.UI.Image successful_purchase_text,successul_unlocked_text;

	// Use this for initialization
	void Start () 
	{
		if(Variables.isBtnRestoreSource)
		{
			successful_purchase_text.enabled=false;
		}
		else
		{
			successul_unlocked_text.enabled=false;
		}
	}

	public void OnOkBtnClick()
	{
		Destroy (GameObject.FindWithTag ("LevelThankyou"));
	}
}
