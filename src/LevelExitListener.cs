/*
 * Drives the pause / level-exit dialog: when it starts it marks the game paused, freezes it
 * through the Manager object's PauseResume and mutes all audio. Its handlers undo this in the same
 * rough order: time scale back to 1, audio restored from UserPrefs.isSound and UserPrefs.isMusic,
 * the Radar toggled, isPaused cleared and PauseResume unfrozen, and then the game either resumes,
 * reloads the level or returns to MenuScene. BtnOnClick does the same work from one entry point by
 * checking the name of the GameObject it sits on. setMissionType repeats the level-to-mission
 * table of LevelCompleteListener, so a change to one table does not reach the other.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelExitListener : MonoBehaviour
{
    /// <summary>
    /// Set in Start from the object tagged "Manager"; every handler needs its PauseResume
    /// component.
    /// </summary>
    GameObject manager;
    void Start()
    {
        manager = GameObject.FindWithTag("Manager");
        // The extra setup depends on the GameObject's own name, so renaming the button in the
        // scene silently skips these branches.
        if (this.name.Equals("btn_Cancel"))
        {
            SingeltonBase<SubMenuManager>.Instance.EnableBackground();
        }
        // Music is muted again a few lines below for every instance; this name-based call only
        // adds an earlier mute.
        if (this.name.Equals("btn_Restart"))
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
       
        // isPaused is cleared again by each handler that leaves the dialog, except the btn_Home
        // branch of BtnOnClick, which resets Variables instead.
        Variables.isPaused = true;
        manager.GetComponent<PauseResume>().Freeze();
        manager.GetComponent<PauseResume>().pauseGame();
        // Both channels are muted whatever the preferences say; the handlers only unmute a channel
        // whose preference is on.
        SingeltonBase<SoundManager>.Instance.MuteMusic();
        SingeltonBase<SoundManager>.Instance.MuteSound();

    }

    /// <summary>
    /// Unlike the other handlers it enables the Radar again, because play continues in the same
    /// scene.
    /// </summary>
    public void OnResumeClick()
    {
        Time.timeScale = 1;
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
        GameObject.FindObjectOfType<Radar>().enabled = true;

        Variables.isPaused = false;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        // Removes only this button's GameObject, while OnCancelClick and BtnOnClick destroy the
        // object tagged "LevelExit".
        Destroy(this.gameObject);

    }
    void SetGameplayState()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
    }
    /// <summary>
    /// Same as resume but it leaves the Radar disabled and destroys the "LevelExit" dialog.
    /// </summary>
    public void OnCancelClick()
    {
        Time.timeScale = 1;
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
        // Throws if no Radar is present in the scene.
        GameObject.FindObjectOfType<Radar>().enabled = false;
        Variables.isPaused = false;

        Destroy(GameObject.FindWithTag("LevelExit"));
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
    }

    /// <summary>
    /// Reloads the level through the one-second LoadScene coroutine behind the Loading overlay;
    /// PauseResume is unfrozen but resumeGame is not called.
    /// </summary>
    public void OnRestartClick()
    {
        Time.timeScale = 1;
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        
        // The Radar is disabled before the ad and the reload.
        GameObject.FindObjectOfType<Radar>().enabled = false;
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        manager.GetComponent<PauseResume>().UnFreeze();

        Variables.isPaused = false;

        Destroy(GameObject.FindWithTag("LevelExit"));
        // The overlay is spawned from Resources after the "LevelExit" dialog is destroyed, so the
        // two are not on screen together.
        Object.Instantiate(Resources.Load("uGUIMenus/Loading"));
        StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        // Runs after the coroutine is started; currentLevel is unchanged, so the same level's type
        // and mission count are set again.
        setMissionType();

    }

    /// <summary>
    /// Returns to the main menu. The sound state is first set to NONE, then Variables.Reset and the
    /// Hud's EventHandler.StopEverything clear in-level state before the scene change.
    /// </summary>
    public void OnHomeClick()
    {
        Time.timeScale = 1;
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        
        GameObject.FindObjectOfType<Radar>().enabled = false;
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        Variables.isPaused = false;
        manager.GetComponent<PauseResume>().UnFreeze();

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
        Variables.Reset();
        // Throws if no object is tagged "Hud" or it lacks an EventHandler.
        GameObject.FindWithTag("Hud").GetComponent<EventHandler>().StopEverything();
        
        Application.LoadLevel("MenuScene");
        // This call still runs within the same method after LoadLevel, so the state becomes
        // MAINMENU with a click sound.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);

    }

    /// <summary>
    /// Single handler that branches on this GameObject's name; a name other than btn_Resume,
    /// btn_Cancel, btn_Restart or btn_Home only sets the time scale and unmutes audio.
    /// </summary>
    public void BtnOnClick()
    {    
        Time.timeScale = 1;
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
        SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        SingeltonBase<SoundManager>.Instance.UnMuteSound();
        // Resume and Cancel share one branch that disables the Radar, destroys the "LevelExit"
        // dialog and resumes in place.
        if (this.name.Equals("btn_Resume") || this.name.Equals("btn_Cancel"))
        {
            GameObject.FindObjectOfType<Radar>().enabled = false;

            Variables.isPaused = false;
            Destroy(GameObject.FindWithTag("LevelExit"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            manager.GetComponent<PauseResume>().UnFreeze();
            manager.GetComponent<PauseResume>().resumeGame();
        }
        else if (this.name.Equals("btn_Restart"))
        {
            // Restart here loads the "mountain_lion" scene by name instead of using
            // MenuManager.LoadScene, and calls resumeGame as well as UnFreeze.
            GameObject.FindObjectOfType<Radar>().enabled = false;

            SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            manager.GetComponent<PauseResume>().UnFreeze();
            manager.GetComponent<PauseResume>().resumeGame();
            
            Variables.isPaused = false;
           
            Destroy(GameObject.FindWithTag("LevelExit"));
            // setMissionType runs after LoadLevel within the same call, so the mission data is set
            // before this method returns.
            Application.LoadLevel("mountain_lion");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            setMissionType();
        }
        else if (this.name.Equals("btn_Home"))
        {
            // Home path: disables the Radar, shows the end-of-level ad, resets Variables, stops
            // the Hud events, destroys the dialog and loads MenuScene.
            GameObject.FindObjectOfType<Radar>().enabled = false;

            SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
            Variables.isPaused = false;
            
            manager.GetComponent<PauseResume>().UnFreeze();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			// Unlike the unconditional unmutes at the top of this method, this branch makes each
			// channel's mute state match its saved preference.
			if (UserPrefs.isSound) {
				SingeltonBase<SoundManager>.Instance.UnMuteSound ();
			} else {
				SingeltonBase<SoundManager>.Instance.MuteSound ();
			}
			if (UserPrefs.isMusic) {
				SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
			} else {
				SingeltonBase<SoundManager>.Instance.MuteMusic ();
			}
            Variables.Reset();
            GameObject.FindWithTag("Hud").GetComponent<EventHandler>().StopEverything();
            Destroy(GameObject.FindWithTag("LevelExit"));
            
            Application.LoadLevel("MenuScene");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        }
    } 
      /// <summary>
      /// Each if is tested separately, so a level outside 0 to 23 keeps the previous type. Example:
      /// currentLevel 14 gets PROBS_HIT, as 2 and 8 do.
      /// </summary>
      void setMissionType()
    {
        #region level 1 to 6
        if (UserPrefs.currentLevel == 0)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;
        }
        if (UserPrefs.currentLevel == 1)
        {
            Constants.currentLevelType = Constants.LevelType.TREE_HIT;
        }
        if (UserPrefs.currentLevel == 2)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT;

        }
        if (UserPrefs.currentLevel == 3)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;


        }
        if (UserPrefs.currentLevel == 4)
        {
            Constants.currentLevelType = Constants.LevelType.CAR_HIT;

        }
        if (UserPrefs.currentLevel == 5)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT_TREES_HIT;
        }
        if (UserPrefs.currentLevel == 6)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_HIT_CAR_HIT;

        }
        #endregion
        #region level 7 to 12
        if (UserPrefs.currentLevel == 7)
        {
            Constants.currentLevelType = Constants.LevelType.TREE_HIT;
        }
        if (UserPrefs.currentLevel == 8)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT;

        }
        if (UserPrefs.currentLevel == 9)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;


        }
        if (UserPrefs.currentLevel == 10)
        {
            Constants.currentLevelType = Constants.LevelType.CAR_HIT;

        }
        if (UserPrefs.currentLevel == 11)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT_TREES_HIT;
        }
        if (UserPrefs.currentLevel == 12)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_HIT_CAR_HIT;

        }
        #endregion
        #region level 13 to 18
        if (UserPrefs.currentLevel == 13)
        {
            Constants.currentLevelType = Constants.LevelType.TREE_HIT;
        }
        if (UserPrefs.currentLevel == 14)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT;

        }
        if (UserPrefs.currentLevel == 15)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;

        }
        if (UserPrefs.currentLevel == 16)
        {
            Constants.currentLevelType = Constants.LevelType.CAR_HIT;


        }
        if (UserPrefs.currentLevel == 17)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT_TREES_HIT;

        }
        if (UserPrefs.currentLevel == 18)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_HIT_CAR_HIT;
        }
        if (UserPrefs.currentLevel == 19)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;

        }
        #endregion
        #region level 19 to 24

        if (UserPrefs.currentLevel == 20)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;
        }
        if (UserPrefs.currentLevel == 21)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;

        }
        if (UserPrefs.currentLevel == 22)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;


        }
        if (UserPrefs.currentLevel == 23)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;

        }
        #endregion
        // currentEpisode must be at least 1 or the row index becomes -1 and throws; episode 1,
        // level 0 reads totalFoodPerLevel[0, 0].
        Variables.currentMissionCount = Constants.totalFoodPerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel];
    }
}
