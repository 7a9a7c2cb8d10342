/*
 * Drives the level selection screen for the current episode. At start it loads saved progress,
 * shows the coin total and sets which of the 18 level buttons are open, then pages the level grid
 * forward to the page holding the player's progress. Paging shifts the levels container by 1000
 * units per page, with arrowCount tracking the page from 0 to 3 and toggling the arrow objects. A
 * level click stores the level, picks its mission type, and then either opens the next menu or
 * asks GameManager for the unlock prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionMenuListener : MonoBehaviour {

    public Button[] levelButtons;
    public GameObject nextArrow;
    public GameObject previousArrow;
    public GameObject levelsContainer;
    public Text coins;

    /// <summary>
    /// Index of the page currently shown; NextOnCLick stops at 3.
    /// </summary>
    private int arrowCount;
    private float gridMovingFactor;
    // Use this for initialization
    void Start()
    {
        UserPrefs.Load();
        checkLevelStatus();
        // These must be set before setCurrentLevelScreen, because NextOnCLick reads both to move
        // the grid.
        arrowCount = 0;
        gridMovingFactor = 1000;
        previousArrow.SetActive(false);
        setCurrentLevelScreen();
    }

    void Update()
    {
    }

    void setCurrentLevelScreen()
    {
        // Reads the first episode's unlock count. For example, a count of 14 passes the first two
        // checks, so the grid moves two pages to an x offset of -2000 from where it started, and
        // each move also plays the click sound.
        if(UserPrefs.unlockLevelsArrays[0] > 6)
        {
            NextOnCLick();
        }
        if(UserPrefs.unlockLevelsArrays[0] > 12)
        {
            NextOnCLick();
        }
        if(UserPrefs.unlockLevelsArrays[0] > 18)
        {
            NextOnCLick();
        }
    }

    public void onLevelBtnClick(int levelNumber)
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        UserPrefs.currentLevel = levelNumber;
        setMissionType();
        // Unlock counts are stored per episode, indexed by a 1-based episode number. Levels below
        // the count are open and go on to the next menu. The level equal to the count is the next
        // locked one and gets the unlock prompt. Higher levels do nothing.
        if (UserPrefs.currentLevel < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
        {
            SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
        }
        else if (levelNumber == UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
        {
            UnlockCurrentLevel();
        }

    }

    public void onBackBtnClick()
    {
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
    }

    public void onStoreBtnClick()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Levels:CoinsStore");
        // The menu is destroyed before switching to STORE, which SubMenuManager answers by opening
        // the store prefab.
        Destroy(GameObject.FindGameObjectWithTag("LevelSelectionMenu"));
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
    }

    public void NextOnCLick()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        if (arrowCount < 3)
        {
            // Leaving page 2 for the last page hides the next arrow.
            if(arrowCount == 2)
            {
                nextArrow.SetActive(false);
            }
            previousArrow.SetActive(true);
            arrowCount++;
            RectTransform rectTransform = levelsContainer.GetComponent<RectTransform>();
            // Moves the container left by one page width and always resets y to 0.
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x - gridMovingFactor, 0);
        }
    }


    public void PreviousOnCLick()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        if (arrowCount >= 0)
        {
            // Returning from page 1 to page 0 hides the previous arrow.
            if(arrowCount == 1)
            {	
                previousArrow.SetActive(false);
            }
            nextArrow.SetActive(true);
            arrowCount--;
            RectTransform rectTransform = levelsContainer.GetComponent<RectTransform>();
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x + gridMovingFactor, 0);
        }
    }

    void checkLevelStatus()
    {
        updateCoins();

        // Buttons below the unlock count become interactable with their first child hidden, so
        // levelButtons needs at least as many entries as that count.
        for (int i = 0; i < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1]; i++)
        {
            levelButtons[i].interactable = true;
            levelButtons[i].transform.GetChild(0).gameObject.SetActive(false);
        }
        // The remaining buttons up to index 17 show their first child, and only the one at the
        // unlock count stays clickable. For example, a count of 5 opens buttons 0 to 4, leaves
        // button 5 clickable but marked, and disables buttons 6 to 17.
        for (int i = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1]; i < 18; i++)
        {
            if (i == UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
            {
                levelButtons[i].interactable = true;
            }else{
                levelButtons[i].interactable = false;
            }
            levelButtons[i].transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    void UnlockAllLevel()
    {

        // Needs at least 499 coins to open the unlock-all screen; otherwise it opens the
        // out-of-coins screen.
        if (UserPrefs.totalCoins >= 499)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCKALLLEVELS);
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
        }
    }

    /// <summary>
    /// Asks GameManager for the LOCKEDLEVELUNLOCK state, which SubMenuManager answers with the
    /// locked-level prompt prefab.
    /// </summary>
    void UnlockCurrentLevel()
    {
        if (UserPrefs.totalCoins >= 50)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);
        }
    }

    void updateCoins()
    {
        coins.text = UserPrefs.totalCoins.ToString();
    }

    void setMissionType()
    {
        // Levels 1 to 18 repeat a cycle of six mission types, so the type follows (level - 1) % 6.
        // For example, level 10 gives 3, the fourth type, CAR_HIT. Levels 0 and 19 to 23 use
        // All_TYPE, and any other number leaves the previous type in place.
        if(UserPrefs.currentLevel == 0)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;
        }
        if(UserPrefs.currentLevel == 1)
        {
            Constants.currentLevelType = Constants.LevelType.TREE_HIT;
        }
        if(UserPrefs.currentLevel == 2)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT;
        }

        if(UserPrefs.currentLevel == 3)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
        }
        if(UserPrefs.currentLevel == 4)
        {
            Constants.currentLevelType = Constants.LevelType.CAR_HIT;
        }
        if(UserPrefs.currentLevel == 5)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT_TREES_HIT;
        }
        if(UserPrefs.currentLevel == 6)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_HIT_CAR_HIT;
        }

        if(UserPrefs.currentLevel == 7)
        {
            Constants.currentLevelType = Constants.LevelType.TREE_HIT;
        }
        if(UserPrefs.currentLevel == 8)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT;
        }

        if(UserPrefs.currentLevel == 9)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
        }
        if(UserPrefs.currentLevel == 10)
        {
            Constants.currentLevelType = Constants.LevelType.CAR_HIT;
        }
        if(UserPrefs.currentLevel == 11)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT_TREES_HIT;
        }
        if(UserPrefs.currentLevel == 12)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_HIT_CAR_HIT;
        }
        if(UserPrefs.currentLevel == 13)
        {
            Constants.currentLevelType = Constants.LevelType.TREE_HIT;
        }
        if(UserPrefs.currentLevel == 14)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT;
        }
        if(UserPrefs.currentLevel == 15)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
        }

        if(UserPrefs.currentLevel == 16)
        {
            Constants.currentLevelType = Constants.LevelType.CAR_HIT;
        }
        if(UserPrefs.currentLevel == 17)
        {
            Constants.currentLevelType = Constants.LevelType.PROBS_HIT_TREES_HIT;
        }
        if(UserPrefs.currentLevel == 18)
        {
            Constants.currentLevelType = Constants.LevelType.HUMAN_HIT_CAR_HIT;
        }
        if(UserPrefs.currentLevel == 19)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;
        }
        if(UserPrefs.currentLevel == 20)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;
        }
        if(UserPrefs.currentLevel == 21)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;
        }
        if(UserPrefs.currentLevel == 22)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;
        }
        if(UserPrefs.currentLevel == 23)
        {
            Constants.currentLevelType = Constants.LevelType.All_TYPE;
        }
    }
}
