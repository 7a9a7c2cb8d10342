/*
 * Opens the overlay menu for each game state as a prefab loaded from Resources under uGUIMenus,
 * after removing the menu of the previous state. SwitchMenu first calls DestoryPreviousMenu with
 * the previous state read from GameManager, which finds that menu by tag and destroys it, then
 * instantiates the prefab for the new state. Some states first check for an existing object by tag
 * so that repeated switches do not stack copies. GAMEPLAY, BUYMOREHINTS and unlisted states open
 * nothing.
 */
using UnityEngine;

public class SubMenuManager : SingeltonBase<SubMenuManager>
{


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SwitchMenu(GameManager.GameState currentGameState)
    {
        // The previous state comes from GameManager, not from a parameter, so this removes
        // whatever menu GameManager records as previous before the new one is added.
        DestoryPreviousMenu(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
        switch (currentGameState)
        {
            case GameManager.GameState.LEVELCOMPLETE:
                // Opened only if no object tagged LevelComplete exists; DestoryPreviousMenu leaves
                // this menu in place, so this check is what keeps a second copy out.
                if (GameObject.FindWithTag("LevelComplete") == null)
                {
                    Instantiate(Resources.Load("uGUIMenus/LevelComplete"));
                }
                break;
            case GameManager.GameState.LEVELFAIL:
                if (GameObject.FindWithTag("LevelFail") == null)
                {
                    Instantiate(Resources.Load("uGUIMenus/LevelFail"));
                }
                break;
            case GameManager.GameState.CRASHED:
                // Unlike LEVELCOMPLETE and LEVELFAIL, this creates the prefab without checking for
                // an existing copy. A switch from CRASHED to CRASHED still ends with one copy,
                // because the old one is destroyed first.
                Instantiate(Resources.Load("uGUIMenus/LevelCrash"));
                break;
            case GameManager.GameState.LEVELSKIP:
                Instantiate(Resources.Load("uGUIMenus/LevelSkip"));
                break;
            case GameManager.GameState.OUTOFCOINS:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
                break;
            case GameManager.GameState.TIMEOVER:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfFuel"));
                break;
            case GameManager.GameState.RATEUS:
                // The rating prompt appears only while isRatesUS is false.
                if (!UserPrefs.isRatesUS)
                {
                    Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
                }
                break;
            case GameManager.GameState.LEVELSETTINGS:
                Instantiate(Resources.Load("uGUIMenus/LevelSettings"));
                break;
            case GameManager.GameState.PAUSEMENU:
                Instantiate(Resources.Load("uGUIMenus/PauseMenu"));
                break;
            case GameManager.GameState.THANKYOU:
                Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LevelUnlockEpisode"));
                break;
            case GameManager.GameState.STORE:
                // Arriving from THANKYOU adds no store prefab, but the Store:Open event is logged
                // either way.
                if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.THANKYOU)
                {
                    Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
                }
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Open");
                break;
            case GameManager.GameState.GAMEPLAY:
                break;
            case GameManager.GameState.UNLOCKALLLEVELS:
                Instantiate(Resources.Load("uGUIMenus/UnlockAllLevels"));
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LockedLevelSkipCoinVideo"));
                break;

            case GameManager.GameState.PAUSED:
                // The PAUSED state opens the ParkingAchieved prefab.
                Instantiate(Resources.Load("uGUIMenus/ParkingAchieved"));
                break;
            case GameManager.GameState.TUTORIAL:
                // The instruction prefab opens only when accelerometerFactor is exactly 1 and no
                // object tagged AttackInstruction exists. Otherwise the state moves straight on to
                // GAMEPLAY with a click sound, and challengeState is cleared.
                if (UserPrefs.accelerometerFactor == 1 && GameObject.FindWithTag("AttackInstruction") == null)
                {
                    Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
                }
                else
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
                    Variables.challengeState = false;
                }
                break;
            case GameManager.GameState.ATTACKINSTRUCTIONS:
                // ATTACKINSTRUCTIONS opens the same instruction prefab as TUTORIAL, but with no
                // condition.
                Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
                break;
            case GameManager.GameState.BUYMOREHINTS:
                break;
            default:
                break;

        }
    }

    public void DestoryPreviousMenu(GameManager.GameState previousGameState)
    {
        // Each case looks up one tag and destroys the first match if one is found, so every menu
        // prefab must carry the tag named here. LEVELCOMPLETE, RATEUS, LOCKEDLEVELUNLOCK and
        // unlisted states remove nothing.
        switch (previousGameState)
        {
            case GameManager.GameState.LEVELCOMPLETE:
                break;
            case GameManager.GameState.CRASHED:
                GameObject obj = GameObject.FindWithTag("LevelCrash");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.LEVELSKIP:
                obj = GameObject.FindWithTag("LevelSkip");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.OUTOFCOINS:
                obj = GameObject.FindWithTag("LevelOutOfCoins");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.TIMEOVER:
                obj = GameObject.FindWithTag("LevelOutOfFuel");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.RATEUS:
                break;
            case GameManager.GameState.LEVELSETTINGS:
                obj = GameObject.FindWithTag("LevelSettings");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.PAUSEMENU:
                // The pause menu is found by the LevelExit tag, not by its prefab name PauseMenu.
                obj = GameObject.FindWithTag("LevelExit");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.THANKYOU:
                obj = GameObject.FindWithTag("LevelThankyou");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                obj = GameObject.FindWithTag("LevelUnlockEpisode");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.STORE:
                obj = GameObject.FindWithTag("StoreMenu");
                if (obj != null)
                {
                    Destroy(obj);
                }
                break;
            case GameManager.GameState.UNLOCKALLLEVELS:
                obj = GameObject.FindWithTag("UnlockAllLevels");
                Destroy(obj);
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                break;
            default:
                break;

        }
    }

    public void EnableBackground()
    {
        GameObject obj = GameObject.FindWithTag("SubMenuBackground");
        if (obj != null)
        {
        }
    }


}
