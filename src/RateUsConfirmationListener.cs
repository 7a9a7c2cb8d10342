/*
 * Asks whether the player will rate the game, pausing play through the Manager's PauseResume if
 * that object exists. Yes replaces this dialog with the full rate-us panel. No saves
 * UserPrefs.isRatesUS and goes to level complete when the previous game state was GAMEPLAY or
 * CAMERAROTATION. From any other state, No only removes the dialog.
 */
using UnityEngine;

public class RateUsConfirmationListener : MonoBehaviour {

	void Awake()
	{
		if(GameObject.FindWithTag("Manager"))
		{
			GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
		}
	}

	public void onBtnYes()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		Instantiate(Resources.Load("uGUIMenus/LevelRateUs"));
		Destroy(gameObject);
	}
	public void onBtnNo()
	{
		UserPrefs.isRatesUS = true;
		UserPrefs.Save();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.GAMEPLAY)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}
		else if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.CAMERAROTATION)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}

		Destroy(gameObject);
	}
}
