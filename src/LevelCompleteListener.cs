/*
 * Runs the level-complete screen: when it starts it stops the player's run animation, advances the
 * saved unlock counter, logs coin and progression analytics, freezes the game through the Manager
 * object's PauseResume and switches to the level-completion sound state. Its button handlers all
 * follow the same order: restore sound and music from the saved preferences, unfreeze, set
 * Time.timeScale back to 1 and show the end-of-level ad, then leave for the menu or load a level.
 * Before a level loads, setMissionType reads UserPrefs.currentLevel and UserPrefs.currentEpisode
 * to set the shared Constants.currentLevelType and Variables.currentMissionCount.
 */
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteListener : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Start, so every handler below expects Start to have run and an object tagged
    /// "Manager" carrying a PauseResume component.
    /// </summary>
    GameObject manager;
    public Button btnNext, btn_Home, btn_retry;
    // Use this for initialization
    void Start()
    {
       
            // Zeroing RunSpeed on the tagged player's Animator stops the run animation while the
            // screen is open; this throws if no object is tagged "Player" or it has no Animator.
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("RunSpeed", 0f);
       
        manager = GameObject.FindWithTag("Manager");
        Variables.isLevelComplete = true;

        // Only advances the counter when the finished level is the highest unlocked one, so
        // replaying an earlier level unlocks nothing. Example: currentLevel 4 with
        // unlockLevelsArrays[0] == 5 raises it to 6; with 7 it stays 7. Only slot 0 is read,
        // whatever the current episode.
        if (UserPrefs.unlockLevelsArrays[0] == UserPrefs.currentLevel + 1)
        {
            // At currentLevel 17 the counter is left as it is, so it never passes 18.
            if (UserPrefs.currentLevel < 17)
            {
              UserPrefs.unlockLevelsArrays[0] = UserPrefs.unlockLevelsArrays[0] + 1;
            }
        }

        // Saves before the analytics calls and the freeze, so the unlock is stored even if a later
        // call throws.
        UserPrefs.Save();
        SingeltonBase<GAManager>.Instance.LogResourceEvent(false, "Coin", 50, "Coin", "Coin");
        // The level number sent is one-based, so currentLevel 0 is reported as "1".
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GAProgressionStatus.Complete, "GorillaAttack", "GorillaAttack", ((UserPrefs.currentLevel + 1).ToString()), 50);
        // Freeze and pauseGame are undone by UnFreeze (and resumeGame in onCloseBtnClick) in the
        // handlers below.
        manager.GetComponent<PauseResume>().Freeze();
        manager.GetComponent<PauseResume>().pauseGame();
        // Level index 17 has no next level in this flow, so Next is hidden and disabled and Home
        // and Retry are moved into the space it leaves.
        if (UserPrefs.currentLevel == 17)
        {
            btnNext.GetComponent<Image>().enabled = false;
            btnNext.interactable = false;
            btn_Home.GetComponent<RectTransform>().anchoredPosition = new Vector2(-61f, -163f);
            btn_retry.GetComponent<RectTransform>().anchoredPosition = new Vector2(86f, -163f);
        }
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND);
		// With sound enabled, everything except the effect source is muted so the completion sound
		// can still be heard; the handlers below unmute again.
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource ();
		}
    }
    public void onHomeBtnClick()
    {
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
        manager.GetComponent<PauseResume>().UnFreeze();
        // Time scale is set back to 1 on every exit path, so the next scene does not start paused.
        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        Application.LoadLevel("MenuScene");
    }

    /// <summary>
    /// Replays the same level: currentLevel is left unchanged, so setMissionType sets up the level
    /// that was just finished again.
    /// </summary>
    public void onRetryBtnClick()
    {
        // Stops the Radar before the scene changes; this throws if no Radar is present.
        GameObject.FindObjectOfType<Radar>().enabled = false;
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
        manager.GetComponent<PauseResume>().UnFreeze();
        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
       
        // Spawns the Loading overlay from Resources before the one-second LoadScene coroutine
        // runs.
        Object.Instantiate(Resources.Load("uGUIMenus/Loading"));
        setMissionType();
         SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
        // The coroutine runs on this component even though the method belongs to MenuManager.
        StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
    }

    /// <summary>
    /// Same restore steps as Retry, then NextLevel picks the level and loads it.
    /// </summary>
    public void onNextBtnClick()
    {
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
        manager.GetComponent<PauseResume>().UnFreeze();
        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        Object.Instantiate(Resources.Load("uGUIMenus/Loading"));
        NextLevel();

    }

    /// <summary>
    /// Closes the screen and resumes the current level in place instead of loading a scene; sound
    /// comes back before the Radar is disabled and music after the resume.
    /// </summary>
    public void onCloseBtnClick()
    {
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
        GameObject.FindObjectOfType<Radar>().enabled = false;
        manager.GetComponent<PauseResume>().UnFreeze();
        manager.GetComponent<PauseResume>().resumeGame();
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        Time.timeScale = 1;
    }

    /// <summary>
    /// Two cases. From index 17 (currentLevel + 1 &gt;= 18) the episode is finished; otherwise the
    /// next level of the same episode loads.
    /// </summary>
    void NextLevel()
    {
        GameObject.FindObjectOfType<Radar>().enabled = false;
        if (UserPrefs.currentLevel + 1 >= 18)
        {
            // When the episode index is below the length of unlockLevelsArrays, the next-episode
            // flag is set, the level resets to 0 and gameplay loads; otherwise control goes back
            // to MenuScene.
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length )
            {
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
                // Saved before setMissionType, so the stored progress already points at level 0.
                UserPrefs.currentLevel = 0;
                UserPrefs.Save();            
                setMissionType();
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
                StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene());
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
            }


        }
        else
        {                 
                // Example: currentLevel 5 becomes 6 and setMissionType then selects
                // HUMAN_HIT_CAR_HIT.
                if (UserPrefs.currentLevel < 17)
            {
                    UserPrefs.currentLevel++;
            }
            setMissionType();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene());
        }

    }
    /// <summary>
    /// Steps the level forward (capped at 17), then opens MenuScene in vehicle-selection state if
    /// MenuManager reports a vehicle menu, or else loads gameplay directly.
    /// </summary>
    void LevelOfNextEp()
    {
        if (UserPrefs.currentLevel < 17)
        {
            UserPrefs.currentLevel++;
        }
        if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
            Application.LoadLevel("MenuScene");
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene());
        }

    }
    /// <summary>
    /// Only acts when currentLevel is 18 or more: it marks the episode flag, sets the previous
    /// episode's unlock count to 6 and the current one's to 1, then saves. With currentEpisode 0
    /// the index currentEpisode - 1 would be -1 and throw.
    /// </summary>
    void UnlockNextEpisode()
    {
        if (UserPrefs.currentLevel >= 18)
        {
            Debug.Log("Next Episode Unlocked");
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length )
            {
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = 6;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode] = 1;
                UserPrefs.Save();
            }
        }

    }
    /// <summary>
    /// Each if is tested separately, so a currentLevel outside 0 to 23 leaves currentLevelType as
    /// it was. Levels 1 to 6 cycle TREE_HIT, PROBS_HIT, HUMAN_KILLING, CAR_HIT,
    /// PROBS_HIT_TREES_HIT, HUMAN_HIT_CAR_HIT and the cycle repeats from 7 and from 13. Example:
    /// level 9 gets HUMAN_KILLING.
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

        // The row is currentEpisode - 1, so episodes count from 1 here and currentEpisode must be
        // at least 1. Example: episode 2, level 3 reads totalFoodPerLevel[1, 3].
        Variables.currentMissionCount = Constants.totalFoodPerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel];
    }
}
