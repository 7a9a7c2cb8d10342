/*
 * Tests the menu scene's listeners one at a time: the scene switcher and menu manager that pick
 * the first screen and the menu music, the main menu buttons, the settings panel and its saved
 * toggles, the menu players' animation sounds, the tracker start-up, the intro tweens and the
 * loading screen. Each test adds only the objects its listener reads, runs a frame where the
 * start-up must have run, then calls click or event handlers directly. Results are read from the
 * game state, active screens, audio sources, UserPrefs reloaded from saved prefs, and Engine.Log
 * lines.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuSceneStartShowsTheFirstScreenAndPlaysTheMenuMusic()
    {
        GameObject[] screens = Screens(Add("MainMenu"), Add("Levels"));
        On<SwitchScene>("SwitchScene");
        Engine.Frame();
        Assert.True(screens[0].activeSelf);
        Assert.False(screens[1].activeSelf);
        Assert.Equal("MENUSOUND", Sound.musicSource.clip.name);
        Assert.True(Sound.musicSource.isPlaying && Sound.musicSource.loop);
    }

    [Fact]
    public void MenuStartShowsTheVehicleSelectionWhenThatIsTheState()
    {
        GameObject[] screens = Screens(Add("MainMenu"), Add("Vehicles"), Add("Levels"));
        // With isVehicleMenuPresent set and the state already VEHICLESELECTIONMENU, StartMenu
        // shows the second screen and hides the others.
        SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent = true;
        Game.ChangeState(State.VEHICLESELECTIONMENU);
        SingeltonBase<MenuManager>.Instance.StartMenu();
        Assert.Equal(new[] { false, true, false }, screens.Select(screen => screen.activeSelf));
    }

    /// <summary>
    /// Each call reaches the main menu from the pause state and starts a fresh main menu listener;
    /// the rate prompt follows the count of these returns.
    /// </summary>
    void ReturnFromPause()
    {
        Game.ChangeState(State.PAUSEMENU);
        Game.ChangeState(State.MAINMENU);
        On<MainMenuListener>("btn_PlayMM");
        Engine.Frame();
    }

    [Fact]
    public void MainMenuStartAppliesTheSavedAudioAndOpensTheRatePromptOnTheSecondReturnFromPause()
    {
        // Sound off in the prefs mutes only the effect source. The first return stays in MAINMENU,
        // and the second switches to RATEUS and opens the confirmation panel.
        UserPrefs.isSound = false;
        ReturnFromPause();
        Assert.True(Sound.effectSource.mute);
        Assert.False(Sound.musicSource.mute);
        Assert.Equal(State.MAINMENU, Current);
        ReturnFromPause();
        Assert.Equal(State.RATEUS, Current);
        Assert.NotNull(Tagged("RateUsConfirmation"));
    }

    [Fact]
    public void RatePromptNeverOpensForAPlayerWhoRated()
    {
        // A player who has rated still reaches RATEUS on the second return, but no confirmation
        // panel opens.
        UserPrefs.isRatesUS = true;
        ReturnFromPause();
        ReturnFromPause();
        Assert.Equal(State.RATEUS, Current);
        Assert.Null(Tagged("RateUsConfirmation"));
    }

    [Fact]
    public void PlayGoesToTheNextScreenAndMovesTheCamera()
    {
        GameObject[] screens = Screens(Add("MainMenu"), Add("Levels"));
        SingeltonBase<MenuManager>.Instance.StartMenu();
        Add("Lion", "Untagged", Add("MenuPlayers"));
        Add("pos1").transform.position = new Vector3(4, 5, 6);
        // Play is expected to move this camera to the pos1 marker at (4, 5, 6), switch off its
        // TranslateObject, log the design event and show the next screen in VEHICLESELECTIONMENU.
        GameObject camera = Add("Main Camera", "MainCamera", null, typeof(TranslateObject));
        On<MainMenuListener>("btn_PlayMM", "Untagged", screens[0]).BtnOnClick();
        Assert.Contains("GameAnalytics design MainMenu:Play", Engine.Log);
        Assert.Equal(State.VEHICLESELECTIONMENU, Current);
        Assert.True(screens[1].activeSelf && !screens[0].activeSelf);
        Assert.Equal(new Vector3(4, 5, 6), camera.transform.position);
        Assert.False(camera.GetComponent<TranslateObject>().enabled);
    }

    [Fact]
    public void SettingsClicksAndOpensTheSettingsPanel()
    {
        On<MainMenuListener>("btn_Settings").BtnOnClick();
        Assert.Equal("BUTTONCLICKSOUND", Effect);
        Assert.Equal(State.LEVELSETTINGS, Current);
        Assert.NotNull(Tagged("LevelSettings"));
    }

    [Fact]
    public void FacebookAndTwitterMarkThePlayerAndOpenTheAndroidPages()
    {
        // Each social button sets its flag in UserPrefs and opens that network's app link.
        On<MainMenuListener>("btn_Facebook").BtnOnClick();
        On<MainMenuListener>("btn_Twitter").BtnOnClick();
        Assert.True(UserPrefs.isFbFan && UserPrefs.isTwitterAnnouncer);
        Assert.Contains("Application.OpenURL fb://profile/123456789012345", Engine.Log);
        Assert.Contains("Application.OpenURL twitter://user?id=1000000001", Engine.Log);
    }

    [Fact]
    public void MoreGamesOpensTheStoreOfTheBuildAndHidesForASignedInPlayer()
    {
        // More games opens the store page of the build that isAmazonBuild picks, one per click.
        // DisableSignInButton hides its button only once isGoogleSignedIn is set.
        MainMenuListener moreGames = On<MainMenuListener>("btn_MoreGames");
        moreGames.BtnOnClick();
        UserPrefs.isAmazonBuild = true;
        moreGames.BtnOnClick();
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=Brilaro%2C%20Inc.%20(Ticker%3A%20TAPM)", Engine.Log);
        Assert.Contains("Application.OpenURL amzn://apps/android?s=com.brilaro", Engine.Log);
        moreGames.DisableSignInButton();
        Assert.True(moreGames.gameObject.activeSelf);
        UserPrefs.isGoogleSignedIn = true;
        moreGames.DisableSignInButton();
        Assert.False(moreGames.gameObject.activeSelf);
    }

    GameObject SettingsPanel()
    {
        // The Referrer holds four icon sprites, a plain one for on and a -p one for off, for both
        // sound and music. The icons are tagged btnSound and btnMusic, and each toggle is named as
        // in the scene.
        Add("Referrer", "Referrer", null, typeof(ReferenceScript)).GetComponent<ReferenceScript>().sprites =
            Array.ConvertAll(new[] { "Sound", "Sound-p", "Music", "Music-p" }, name => new Sprite { name = name });
        Game.ChangeState(State.LEVELSETTINGS);
        GameObject panel = Tagged("LevelSettings");
        Add("SoundIcon", "btnSound", panel, typeof(Image));
        Add("MusicIcon", "btnMusic", panel, typeof(Image));
        foreach (string button in new[] { "btn_Cancel", "SoundToggle", "MusicToggle", "RecordingToggle" })
        {
            On<LevelSettingsListener>(button, "Untagged", panel);
        }
        Engine.Frame();
        return panel;
    }

    /// <summary>
    /// Name of the sprite now on the Image tagged with the given tag.
    /// </summary>
    static string Icon(string tag) => Tagged(tag).GetComponent<Image>().sprite.name;

    [Fact]
    public void SettingsPanelTogglesSaveAndCancelGoesToTheMainMenu()
    {
        UserPrefs.isSound = false;
        GameObject panel = SettingsPanel();
        Assert.Equal("Sound-p", Icon("btnSound"));
        Assert.Equal("Music", Icon("btnMusic"));
        // Turning sound on swaps in the plain icon and unmutes effects. UserPrefs.Load then
        // rereads the saved prefs, which shows that both toggles were saved and not only set in
        // memory.
        Child<LevelSettingsListener>(panel, "SoundToggle").BtnOnClick();
        Child<LevelSettingsListener>(panel, "RecordingToggle").BtnOnClick();
        Assert.Equal("Sound", Icon("btnSound"));
        Assert.False(Sound.effectSource.mute);
        UserPrefs.Load();
        Assert.True(UserPrefs.isSound && UserPrefs.recordEnabled);
        Child<LevelSettingsListener>(panel, "btn_Cancel").BtnOnClick();
        Assert.Null(Tagged("LevelSettings"));
        Assert.Equal(State.MAINMENU, Current);
    }

    [Fact]
    public void SettingsIconsFollowTheOtherSavedSettingsAndMusicToggleIsSavedBothWays()
    {
        UserPrefs.isMusic = false;
        GameObject panel = SettingsPanel();
        Assert.Equal("Sound", Icon("btnSound"));
        Assert.Equal("Music-p", Icon("btnMusic"));
        // Two music clicks turn it on and then off again; the reload shows that the last state,
        // off, is the one saved.
        Child<LevelSettingsListener>(panel, "MusicToggle").BtnOnClick();
        Assert.Equal("Music", Icon("btnMusic"));
        Assert.False(Sound.musicSource.mute);
        Child<LevelSettingsListener>(panel, "MusicToggle").BtnOnClick();
        Assert.Equal("Music-p", Icon("btnMusic"));
        Assert.True(Sound.musicSource.mute);
        UserPrefs.Load();
        Assert.False(UserPrefs.isMusic);
    }

    [Fact]
    public void PlayerSoundsPlayAndRoarAndThudOnlyInPlayerSelection()
    {
        MenuPlayerSound player = On<MenuPlayerSound>("Lion");
        // Fires one animation event by name, runs a frame and returns Effect. Outside
        // PLAYERSELECTIONMENU the thud event plays nothing, so Effect still reads ROARSOUND.
        string Played(string animationEvent)
        {
            player.Invoke(animationEvent, 0);
            Engine.Frame();
            return Effect;
        }
        Assert.Equal("PLAYERATTACKSOUND", Played("PlayAttackSound"));
        Assert.Equal("PLAYEREATSOUND", Played("PlayEatSound"));
        Assert.Equal("ROARSOUND", Played("RoarSound"));
        Assert.Equal("ROARSOUND", Played("playThudSound"));
        Game.ChangeState(State.PLAYERSELECTIONMENU);
        Assert.Equal("THUDSOUND", Played("playThudSound"));
        Assert.Equal("ROARSOUND", Played("playRoarSound"));
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void TapStreamCreatesTheTrackerUnlessAmazon(bool amazon, bool created)
    {
        // The tracker's creation line is expected only when the build is not the Amazon one.
        UserPrefs.isAmazonBuild = amazon;
        On<TapStreamManager>("TapStream");
        Engine.Frame();
        Assert.Equal(created, Engine.Log.Contains("Tapstream.Create brilaro"));
    }

    [Fact]
    public void MenuAnimationsSlideInAndShakeAndEndWhereTheyBegan()
    {
        // The tweens are checked by their logged arguments. The iTween stub leaves Bottom where it
        // began, so its position is unchanged.
        GameObject bottom = Add("Bottom");
        bottom.transform.position = new Vector3(1, 2, 3);
        bottom.AddComponent<AnimationBottom>();
        On<PunchAnimation>("Logo");
        Engine.Frame();
        Assert.Contains("iTween.MoveFrom Bottom time=1 y=100", Engine.Log);
        Assert.Contains("iTween.ShakeScale Logo time=1 y=-5", Engine.Log);
        Assert.Equal(new Vector3(1, 2, 3), bottom.transform.position);
    }

    [Fact]
    public void LoadingScreenStartEnds()
    {
        // The loading screen's coroutine is running after the first frame and has finished by the
        // second.
        On<LoadingScreen>("Loading");
        Engine.Frame();
        Assert.Equal(1, Engine.Running);
        Engine.Frame();
        Assert.Equal(0, Engine.Running);
    }
}
