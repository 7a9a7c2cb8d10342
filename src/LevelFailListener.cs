/*
 * Drives the level-failed panel. On start it marks the level as failed, reports a fail progression
 * event and mutes music while the fail sound state plays. Every button first turns sound and music
 * back on as far as the saved preferences allow. Home returns to the menu, retry reloads the same
 * level, close only removes the panel, and skip runs ShowSkipMenu. ShowSkipMenu advances for free
 * through NextLevel or hands over to the skip or out-of-coins state. Retry and advance both call
 * setMissionType, which reads UserPrefs.currentLevel and currentEpisode to set the level's
 * objective and mission count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class LevelFailListener : MonoBehaviour {

	/// <summary>
	/// The object tagged Manager, found once in Start. The home and skip handlers use its
	/// PauseResume component, so that object must exist when this panel starts.
	/// </summary>
	private GameObject manager;
	// Use this for initialization
	void Start () {
		manager=GameObject.FindWithTag("Manager");
		Variables.isLevelFail=true;
		// The level is sent as currentLevel+1, so a zero-based currentLevel of 4 is reported as
		// "5".
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GAProgressionStatus.Fail,"GorillaAttack",
		                                                      "GorillaAttack",
		                                                      (UserPrefs.currentLevel+1).ToString(),
		                                                      0);
		//Mute Music
		SingeltonBase<SoundManager>.Instance.MuteMusic();

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAIL);

		//Stop retry jingle effect
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
		}
	}
	
	public void onHomeBtnClick()
	{
		//Start music when Go to menu
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}

		// Unfreezing and resuming through PauseResume, then setting timeScale to 1, restores
		// normal time before the menu loads.
		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
		Time.timeScale = 1;
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		Destroy(GameObject.FindWithTag("LevelFail"));
		// The load is asynchronous, so the state change below still runs in this frame.
		SceneManager.LoadSceneAsync("MenuScene");
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
	}
	
	public void onRetryBtnClick()
	{
		// FindObjectOfType returns null when no Radar exists, so a Radar must be in the scene for
		// retry to work.
		GameObject.FindObjectOfType<Radar>().enabled = false;

		//Start music when retry
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		Destroy (GameObject.FindWithTag ("LevelFail"));
		Instantiate (Resources.Load ("uGUIMenus/Loading"));

		// Recomputes the objective for the same level, which resets Variables.currentMissionCount
		// for the retry.
		setMissionType ();
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1.0f));

	}
	public void onSkipBtnClick()
	{
		//Start music when skipbtn
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		manager.GetComponent<PauseResume>().UnFreeze();
		manager.GetComponent<PauseResume>().resumeGame();
		Time.timeScale = 1;
		// Time is restored first because ShowSkipMenu may start the next level at once.
		ShowSkipMenu();
		
	}
	public void onCloseBtnClick()
	{
		//Start music when closebtn
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		Time.timeScale = 1;
		Destroy(GameObject.FindWithTag("LevelFail"));
	}
	//Show Skip Menu
	private void ShowSkipMenu()
	{
		// Above level index 17, the skip state opens only if another episode exists and is still
		// locked; otherwise the player goes to the menu. Below that, take currentLevel 4 and an
		// unlock count of 7 for the episode (unlockLevelsArrays is read at currentEpisode-1). Then
		// 5 < 7, so NextLevel runs at no cost. With an unlock count of 5, the panel closes and the
		// state becomes LEVELSKIP with at least 200 coins, or OUTOFCOINS with fewer.
		if(UserPrefs.currentLevel+1>18)
		{
			if(UserPrefs.currentEpisode<UserPrefs.unlockLevelsArrays.Length && !UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode])
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
			}
			else
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel("MenuScene");
			}
		}
		
		else if(UserPrefs.currentLevel+1<(UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1]))
		{
			NextLevel();
		}
		
		else
		{
			Destroy(GameObject.FindGameObjectWithTag("LevelFail"));
			if(UserPrefs.totalCoins>=200)
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
			}
			else
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
			}
		}
		
	}
	
	//Called to go to the next level
	private void NextLevel()
	{
		
		// Past index 18, this marks the next episode unlocked, advances currentEpisode, resets
		// currentLevel to 0 and saves. LevelOfNextEp then increments currentLevel, so it ends at
		// 1. With no further episode the player returns to the menu.
		if(UserPrefs.currentLevel+1>18)
		{
			if(UserPrefs.currentEpisode<UserPrefs.unlockLevelsArrays.Length)
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode]=true;
				UserPrefs.currentEpisode++;
				UserPrefs.currentLevel=0;
				UserPrefs.Save();
				LevelOfNextEp();
			}
			else
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel("MenuScene");
			}
		}
		else
		{
			UserPrefs.currentLevel++;
			setMissionType();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0.0f));
		}
	}
	//THis function is called when i pick the level of next ep
	void LevelOfNextEp()
	{
		UserPrefs.currentLevel++;
		
		// When MenuManager reports a vehicle menu, the player passes through vehicle selection in
		// the menu scene; otherwise gameplay loads directly.
		if(SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
			Application.LoadLevel("MenuScene");
		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0.0f));
		}
	}
	//Unlock Next Episode
	void UnlockNextEpisode()
	{
		
		// From level index 18 onward, if another episode exists, this unlocks it and writes unlock
		// counts of 6 for the current episode and 1 for the next before saving.
		if(UserPrefs.currentLevel>=18)
		{
			Debug.Log("Next Episode Unlocked");
			if(UserPrefs.currentEpisode<UserPrefs.unlockLevelsArrays.Length)
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode]=true;
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1]=6;
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode]=1;
				UserPrefs.Save();
			}
		}
	}
	
	private void setMissionType()
	{
		// Levels 1–6 cycle through six objectives, and the cycle repeats for 7–12 and 13–18, so
		// level 7 gets TREE_HIT like level 1. Levels 0 and 19–23 use All_TYPE, and any other value
		// leaves currentLevelType unchanged.
		if(UserPrefs.currentLevel==0)
		{
			Constants.currentLevelType=Constants.LevelType.All_TYPE;
		}
		if(UserPrefs.currentLevel==1)
		{
			Constants.currentLevelType=Constants.LevelType.TREE_HIT;
		}
		if(UserPrefs.currentLevel==2)
		{
			Constants.currentLevelType=Constants.LevelType.PROBS_HIT;
		}
		if(UserPrefs.currentLevel==3)
		{
			Constants.currentLevelType=Constants.LevelType.HUMAN_KILLING;
		}
		if(UserPrefs.currentLevel==4)
		{
			Constants.currentLevelType=Constants.LevelType.CAR_HIT;
		}
		if(UserPrefs.currentLevel==5)
		{
			Constants.currentLevelType=Constants.LevelType.PROBS_HIT_TREES_HIT;
		}
		if(UserPrefs.currentLevel==6)
		{
			Constants.currentLevelType=Constants.LevelType.HUMAN_HIT_CAR_HIT;
		}
		
		if(UserPrefs.currentLevel==7)
		{
			Constants.currentLevelType=Constants.LevelType.TREE_HIT;
		}
		if(UserPrefs.currentLevel==8)
		{
			Constants.currentLevelType=Constants.LevelType.PROBS_HIT;
		}
		if(UserPrefs.currentLevel==9)
		{
			Constants.currentLevelType=Constants.LevelType.HUMAN_KILLING;
		}
		if(UserPrefs.currentLevel==10)
		{
			Constants.currentLevelType=Constants.LevelType.CAR_HIT;
		}
		if(UserPrefs.currentLevel==11)
		{
			Constants.currentLevelType=Constants.LevelType.PROBS_HIT_TREES_HIT;
		}
		if(UserPrefs.currentLevel==12)
		{
			Constants.currentLevelType=Constants.LevelType.HUMAN_HIT_CAR_HIT;
		}
		if(UserPrefs.currentLevel==13)
		{
			Constants.currentLevelType=Constants.LevelType.TREE_HIT;
		}
		if(UserPrefs.currentLevel==14)
		{
			Constants.currentLevelType=Constants.LevelType.PROBS_HIT;
		}
		if(UserPrefs.currentLevel==15)
		{
			Constants.currentLevelType=Constants.LevelType.HUMAN_KILLING;
		}
		if(UserPrefs.currentLevel==16)
		{
			Constants.currentLevelType=Constants.LevelType.CAR_HIT;
		}
		if(UserPrefs.currentLevel==17)
		{
			Constants.currentLevelType=Constants.LevelType.PROBS_HIT_TREES_HIT;
		}
		if(UserPrefs.currentLevel==18)
		{
			Constants.currentLevelType=Constants.LevelType.HUMAN_HIT_CAR_HIT;
		}
		if(UserPrefs.currentLevel==19)
		{
			Constants.currentLevelType=Constants.LevelType.All_TYPE;
		}
		if(UserPrefs.currentLevel==20)
		{
			Constants.currentLevelType=Constants.LevelType.All_TYPE;
		}
		if(UserPrefs.currentLevel==21)
		{
			Constants.currentLevelType=Constants.LevelType.All_TYPE;
		}
		if(UserPrefs.currentLevel==22)
		{
			Constants.currentLevelType=Constants.LevelType.All_TYPE;
		}
		if(UserPrefs.currentLevel==23)
		{
			Constants.currentLevelType=Constants.LevelType.All_TYPE;
		}
		// Reads the table by zero-based episode row and level column, so episode 2, level 3 reads
		// [1,3].
		Variables.currentMissionCount=Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1,UserPrefs.currentLevel];
	}
}
