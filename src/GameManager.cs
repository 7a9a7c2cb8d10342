using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The state machine of the menus: a game state change opens the state's pop-up through
/// SubMenuManager, and a sound state plays through SoundManager. A new game starts at MAINMENU.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
    public enum GameState
    {
        MAINMENU,
        PLAYERSELECTIONMENU,
        VEHICLESELECTIONMENU,
        LEVELSELECTIONMENU,
        LEVELSETTINGS,
        LEVELCOMPLETE,
        LEVELFAIL,
        CRASHED,
        LEVELSKIP,
        OUTOFCOINS,
        TIMEOVER,
        RATEUS,
        PAUSEMENU,
        THANKYOU,
        EPISODEUNLOCK,
        STORE,
        GAMEPLAY,
        UNLOCKALLLEVELS,
        LOCKEDLEVELUNLOCK,
        PAUSED,
        TUTORIAL,
        ATTACKINSTRUCTIONS,
        BUYMOREHINTS,
        CAMERAROTATION,
        LOADING
    }

    public enum SoundState
    {
        NONE,
        BUTTONCLICKSOUND,
        LEVELCOMPLETIONSOUND,
        LEVELFAIL,
        MENUSOUND,
        PLAYERATTACKSOUND,
        PLAYEREATSOUND,
        ROARSOUND,
        THUDSOUND
    }

    private GameState currentGameState = GameState.MAINMENU;
    private GameState previousGameState = GameState.MAINMENU;

    /// <summary>
    /// The state changes before SwitchMenu is called, since SwitchMenu closes the menu of the
    /// previous state.
    /// </summary>
    public void ChangeState(GameState gameState)
    {
        previousGameState = currentGameState;
        currentGameState = gameState;
        Debug.Log("GameState " + previousGameState + " -> " + currentGameState);
        SingeltonBase<SubMenuManager>.Instance.SwitchMenu(gameState);
    }

    public void ChangeState(SoundState soundState)
    {
        SingeltonBase<SoundManager>.Instance.PlaySound(soundState);
    }

    public void ChangeState(SoundState soundState, GameState gameState)
    {
        ChangeState(soundState);
        ChangeState(gameState);
    }

    public GameState GetCurrentGameState()
    {
        return currentGameState;
    }

    public GameState GetPreviousGameState()
    {
        return previousGameState;
    }

    public void PurchasePackage(string productId)
    {
        Billing.Purchase(productId);
    }

    /// <summary>
    /// The store's answer. A paid product credits the coins and gems that its id names, e.g.
    /// "coins2500gems8", is saved and opens the thank-you panel; an unpaid one changes nothing.
    /// </summary>
    public void PurchaseProductResult(string productId, bool success, string error, string receipt)
    {
        if (!success)
        {
            return;
        }
        UserPrefs.totalCoins += Amount(productId, "coins");
        UserPrefs.totalGems += Amount(productId, "gems");
        UserPrefs.Save();
        ChangeState(GameState.THANKYOU);
    }

    private static int Amount(string productId, string currency)
    {
        Match match = Regex.Match(productId, currency + "(\\d+)");
        return match.Success ? int.Parse(match.Groups[1].Value) : 0;
    }
}
