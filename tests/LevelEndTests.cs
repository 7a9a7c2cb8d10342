/*
 * Drives the three panels that end or break off a level (level complete, level fail and pause).
 * Each is built by a helper that runs one engine frame so its listener starts, and the tests then
 * call the listener's click handlers directly. The Complete and Fail helpers set the current level
 * and the unlocked count in UserPrefs before entering gameplay and switching the game state,
 * because the unlock, skip and level-type results checked here follow from those two values.
 * Assertions read the game state, Time.timeScale, Variables flags, audio mutes, saved prefs and
 * the lines gathered in Engine.Log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

public class LevelEndTests : SceneTest
{
    /// <summary>
    /// True while the main camera's Radar is enabled: retry is expected to switch it off, and
    /// resume to switch it back on.
    /// </summary>
    static bool RadarOn => Camera.main.GetComponent<Radar>().enabled;

    /// <summary>
    /// Level indexes start at 0 and the unlocked count counts levels, so Complete(0, 1) finishes
    /// the first level while only it is open; the analytics line reports that level as 1. The three
    /// buttons are set before the frame that runs the listener's start-up.
    /// </summary>
    LevelCompleteListener Complete(int level, int unlocked)
    {
        UserPrefs.currentLevel = level;
        UserPrefs.unlockLevelsArrays[0] = unlocked;
        Gameplay();
        Game.ChangeState(State.LEVELCOMPLETE);
        GameObject panel = Tagged("LevelComplete");
        LevelCompleteListener listener = panel.AddComponent<LevelCompleteListener>();
        listener.btnNext = UIButton("btnNext", panel);
        listener.btn_Home = UIButton("btn_Home", panel);
        listener.btn_retry = UIButton("btn_retry", panel);
        Engine.Frame();
        return listener;
    }

    [Fact]
    public void LevelCompleteUnlocksSavesFreezesAndNextPlaysTheNextLevel()
    {
        // Finishing level 0 with one level open raises the count to 2 and saves it, and 50 coins
        // are granted. The next level, index 1, is of TREE_HIT type with 5 missions.
        LevelCompleteListener listener = Complete(0, 1);
        Assert.Equal(0f, Tagged("Player").GetComponent<Animator>().GetFloat("RunSpeed"));
        Assert.True(Variables.isLevelComplete && Variables.isPaused);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("2", PlayerPrefs.GetString("unlockLevelsArrays", ""));
        Assert.Contains("GameAnalytics resource Source 50 Coin Coin Coin", Engine.Log);
        Assert.Contains("GameAnalytics progression Complete GorillaAttack:GorillaAttack:1 50", Engine.Log);
        Assert.Equal("LEVELCOMPLETIONSOUND", Effect);
        Assert.True(Sound.musicSource.mute && !Sound.effectSource.mute);
        Assert.True(listener.btnNext.interactable);
        listener.onNextBtnClick();
        Assert.Equal(1, UserPrefs.currentLevel);
        Assert.Equal(Constants.LevelType.TREE_HIT, Constants.currentLevelType);
        Assert.Equal(5, Variables.currentMissionCount);
        Assert.Equal(State.GAMEPLAY, Current);
        // A frame runs before the gameplay load line is looked for.
        Engine.Frame();
        Assert.Contains(GameplayLoad, Engine.Log);
    }

    [Fact]
    public void LevelCompleteHomeRetryAndCloseRestoreTimeAndAudio()
    {
        LevelCompleteListener listener = Complete(4, 5);
        // Close unmutes music only as far as the saved setting allows: with isMusic off it stays
        // muted, and with it on it is unmuted and time runs again.
        UserPrefs.isMusic = false;
        listener.onCloseBtnClick();
        Assert.True(Sound.musicSource.mute);
        UserPrefs.isMusic = true;
        listener.onCloseBtnClick();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Variables.isPaused || Sound.musicSource.mute);
        // Retry shows Loading at once, but the gameplay scene loads only after about a second:
        // nothing by 0.9 seconds, the load by 1.1. Index 4 is CAR_HIT.
        listener.onRetryBtnClick();
        Assert.False(RadarOn);
        Assert.NotNull(Tagged("Loading"));
        Assert.Equal(Constants.LevelType.CAR_HIT, Constants.currentLevelType);
        Assert.Equal(State.LOADING, Current);
        Engine.Run(0.9f);
        Assert.DoesNotContain(GameplayLoad, Engine.Log);
        Engine.Run(0.2f);
        Assert.Contains(GameplayLoad, Engine.Log);
        // Home first tries the level-end ad, which logs that none was shown, and then loads the
        // menu as the very last line logged.
        listener.onHomeBtnClick();
        Assert.Contains("AdsManager.ShowMopubAdOnLevelEnd: no ad shown", Engine.Log);
        Assert.Equal(State.MAINMENU, Current);
        Assert.Equal("Application.LoadLevel MenuScene", Engine.Log.Last());
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothing()
    {
        // Level 0 is finished while three levels are already open, so the count stays at 3 rather
        // than rising.
        Complete(0, 3);
        Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);
    }

    [Fact]
    public void TheLastLevelUnlocksNothingHidesNextAndNextGoesToTheMainMenu()
    {
        // Level 17 is the last of 18. Next is hidden by turning off both its interactable flag and
        // its Image, Home sits at (-61, -163), and Next then leads to the main menu.
        LevelCompleteListener listener = Complete(17, 18);
        Assert.Equal(18, UserPrefs.unlockLevelsArrays[0]);
        Assert.False(listener.btnNext.interactable || listener.btnNext.GetComponent<Image>().enabled);
        Assert.Equal(new Vector2(-61f, -163f), listener.btn_Home.GetComponent<RectTransform>().anchoredPosition);
        listener.onNextBtnClick();
        Assert.Equal(State.MAINMENU, Current);
        Assert.Contains("Application.LoadLevel MenuScene", Engine.Log);
    }

    /// <summary>
    /// Works like Complete, plus the coin balance, which decides whether a skip can be paid for.
    /// The fail panel's buttons are not set.
    /// </summary>
    LevelFailListener Fail(int level, int unlocked, int coins)
    {
        UserPrefs.currentLevel = level;
        UserPrefs.unlockLevelsArrays[0] = unlocked;
        UserPrefs.totalCoins = coins;
        Gameplay();
        Game.ChangeState(State.LEVELFAIL);
        LevelFailListener listener = Tagged("LevelFail").AddComponent<LevelFailListener>();
        Engine.Frame();
        return listener;
    }

    [Fact]
    public void LevelFailLogsMutesAndCloseClosesThePanel()
    {
        LevelFailListener listener = Fail(0, 1, 0);
        Assert.True(Variables.isLevelFail);
        Assert.Contains("GameAnalytics progression Fail GorillaAttack:GorillaAttack:1 0", Engine.Log);
        Assert.True(Sound.musicSource.mute);
        Assert.Equal("LEVELFAIL", Effect);
        listener.onCloseBtnClick();
        Assert.False(Sound.musicSource.mute);
        Assert.Null(Tagged("LevelFail"));
    }

    [Fact]
    public void LevelFailHomeAndRetryLeaveThePanel()
    {
        // Index 2 is PROBS_HIT. Retry removes the fail panel and passes through LOADING. Home from
        // this panel loads the menu through SceneManager.LoadSceneAsync, unlike the complete
        // panel, which uses Application.LoadLevel.
        LevelFailListener listener = Fail(2, 3, 0);
        listener.onRetryBtnClick();
        Assert.Null(Tagged("LevelFail"));
        Assert.False(RadarOn);
        Assert.Equal(Constants.LevelType.PROBS_HIT, Constants.currentLevelType);
        Assert.Equal(State.LOADING, Current);
        Engine.Run(1.1f);
        Assert.Contains(GameplayLoad, Engine.Log);
        listener.onHomeBtnClick();
        Assert.Equal(State.MAINMENU, Current);
        Assert.Contains("SceneManager.LoadSceneAsync MenuScene", Engine.Log);
    }

    /// <summary>
    /// In the first row, level 0 with 3 open plays the next level, which is already unlocked. With
    /// 1 open, 200 coins offers the skip while 199 runs out of coins, so 200 is the least that
    /// passes. Level 18 with 18 open has no next level and goes home. Every path puts the time
    /// scale back to 1.
    /// </summary>
    [Theory]
    [InlineData(0, 3, 0, State.GAMEPLAY)]
    [InlineData(0, 1, 200, State.LEVELSKIP)]
    [InlineData(0, 1, 199, State.OUTOFCOINS)]
    [InlineData(18, 18, 0, State.MAINMENU)]
    public void LevelFailSkipPlaysAnUnlockedNextLevelElseOffersTheSkipForCoins(int level, int unlocked, int coins, State state)
    {
        Fail(level, unlocked, coins).onSkipBtnClick();
        Assert.Equal(state, Current);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// The pause panel is tagged LevelExit, and the button is a child named as in the scene, which
    /// is the name BtnOnClick acts on.
    /// </summary>
    LevelExitListener Pause(string button)
    {
        Gameplay();
        Game.ChangeState(State.PAUSEMENU);
        LevelExitListener listener = On<LevelExitListener>(button, "Untagged", Add("PauseMenu", "LevelExit"));
        Engine.Frame();
        return listener;
    }

    [Fact]
    public void PausePanelPausesAndResumeGoesBackToGameplay()
    {
        LevelExitListener listener = Pause("btn_Resume");
        Assert.True(Variables.isPaused);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Sound.musicSource.mute && Sound.effectSource.mute);
        // Radar is switched off by hand so that Resume is seen to turn it back on.
        Camera.main.GetComponent<Radar>().enabled = false;
        listener.OnResumeClick();
        Assert.True(RadarOn);
        Assert.False(Variables.isPaused || Sound.musicSource.mute);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(State.GAMEPLAY, Current);
        Assert.Null(Tagged("LevelExit"));
    }

    [Fact]
    public void PauseCancelRestartAndHome()
    {
        Pause("btn_Cancel").OnCancelClick();
        Assert.Null(Tagged("LevelExit"));
        Assert.Equal(State.GAMEPLAY, Current);
        // Restart keeps the GAMEPLAY state and only shows Loading; the scene load follows within
        // 1.1 seconds.
        Pause("btn_Restart").OnRestartClick();
        Assert.NotNull(Tagged("Loading"));
        Assert.Equal(State.GAMEPLAY, Current);
        Engine.Run(1.1f);
        Assert.Contains(GameplayLoad, Engine.Log);
        LevelExitListener home = Pause("btn_Home");
        // A level-complete flag and a nine-second coroutine on the Hud's EventHandler are left
        // pending, so Home is seen to clear the flag and stop the coroutine before loading the
        // menu.
        Variables.isLevelComplete = true;
        Tagged("Hud").GetComponent<EventHandler>().StartCoroutine(new WaitForSeconds[] { new WaitForSeconds(9) }.GetEnumerator());
        home.OnHomeClick();
        Assert.False(Variables.isLevelComplete);
        Assert.Equal(0, Engine.Running);
        Assert.Contains("Application.LoadLevel MenuScene", Engine.Log);
        Assert.Equal(State.MAINMENU, Current);
    }

    /// <summary>
    /// Resume loads no scene, so its row passes null: Engine.Log.Contains(null) is false, which
    /// matches load != null being false. The other rows name the one load each button must log.
    /// </summary>
    [Theory]
    [InlineData("btn_Resume", State.GAMEPLAY, null)]
    [InlineData("btn_Restart", State.GAMEPLAY, "Application.LoadLevel mountain_lion")]
    [InlineData("btn_Home", State.MAINMENU, "Application.LoadLevel MenuScene")]
    public void PauseButtonsByName(string button, State state, string load)
    {
        Pause(button).BtnOnClick();
        Assert.Equal(state, Current);
        Assert.Null(Tagged("LevelExit"));
        Assert.False(Variables.isPaused);
        Assert.Equal(load != null, Engine.Log.Contains(load));
    }
}
