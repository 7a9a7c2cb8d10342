/*
 * Exercises the game's pop-ups: the rate prompts, the thank-you panel, the hint menu and hint
 * button, and the pop-ups that GameManager state changes open or close. Each test builds only the
 * scene objects a listener looks up, using the SceneTest helpers, and then runs Engine.Frame so
 * those objects exist before any button handler is called. It then clicks handlers or changes
 * state and checks tagged objects, the current state, the prefs and Engine.Log. Calling
 * UserPrefs.Load before an assertion rereads the prefs file, which proves a value was saved rather
 * than only set in memory.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

public class PopupTests : SceneTest
{
    /// <summary>
    /// This is the log entry expected when the store page opens, and Assert.Contains matches it as
    /// a whole entry of Engine.Log.
    /// </summary>
    const string StorePage = "Application.OpenURL market://details?id=com.brilaro.ultimate.monster";

    [Fact]
    public void RatePromptPausesYesOpensTheRatePanelAndNoReturnsToLevelComplete()
    {
        // The prompt needs only a Manager-tagged object with PauseResume, and the change to RATEUS
        // is expected to create the RateUsConfirmation object that the next line finds by tag.
        Add("Manager", "Manager", null, typeof(PauseResume));
        Game.ChangeState(State.GAMEPLAY);
        Game.ChangeState(State.RATEUS);
        // Pressing Yes must pause the game, open LevelRateUs and remove the confirmation.
        Tagged("RateUsConfirmation").AddComponent<RateUsConfirmationListener>().onBtnYes();
        Assert.True(Variables.isPaused);
        Assert.NotNull(Tagged("LevelRateUs"));
        Assert.Null(Tagged("RateUsConfirmation"));
        // The first confirmation object is gone by now, so a new one is built to test No, which
        // must go to LEVELCOMPLETE and save isRatesUS.
        On<RateUsConfirmationListener>("RateUsConfirmation").onBtnNo();
        Assert.Equal(State.LEVELCOMPLETE, Current);
        UserPrefs.Load();
        Assert.True(UserPrefs.isRatesUS);
    }

    /// <summary>
    /// Builds the gameplay scene and a RateUs-tagged panel whose StarsPanel holds toggles Image1 to
    /// Image5. The listener goes on a child named after the button, so that name picks the
    /// behaviour, such as Star3, btn_Later or btn_Never.
    /// </summary>
    LevelRateUsListener RatePanel(string button)
    {
        Gameplay();
        GameObject panel = Add("LevelRateUs", "RateUs");
        GameObject stars = Add("Stars", "StarsPanel", panel);
        for (int i = 1; i <= 5; i++)
        {
            On<Toggle>("Image" + i, "Untagged", stars);
        }
        LevelRateUsListener listener = On<LevelRateUsListener>(button, "Untagged", panel);
        Engine.Frame();
        return listener;
    }

    [Fact]
    public void RatePanelStarsSaveTheRatingThenOpenTheStoreAndLevelComplete()
    {
        // Star3 must turn on the first three toggles, pause the game, disable the camera's Radar
        // and save the rating before the store opens.
        RatePanel("Star3").BtnOnClick();
        Assert.True(Variables.isPaused);
        Assert.False(Camera.main.GetComponent<Radar>().enabled);
        Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(1, 5).Select(i => Child<Toggle>(Tagged("StarsPanel"), "Image" + i).isOn));
        UserPrefs.Load();
        Assert.True(UserPrefs.isRatesUS);
        // The store opens only after a delay, so 0.6 seconds of engine time runs before the log is
        // checked and before the panel closes at LEVELCOMPLETE.
        Engine.Run(0.6f);
        Assert.Contains(StorePage, Engine.Log);
        Assert.Equal(State.LEVELCOMPLETE, Current);
        Assert.Null(Tagged("RateUs"));
    }

    [Fact]
    public void RatePanelLaterReturnsToLevelCompleteAndNeverStopsAsking()
    {
        // Later leaves isRatesUS false. Never, pressed on a second panel, sets neverRateUs and
        // saves isRatesUS.
        RatePanel("btn_Later").BtnOnClick();
        Assert.Null(Tagged("RateUs"));
        Assert.Equal(State.LEVELCOMPLETE, Current);
        Assert.False(UserPrefs.isRatesUS);
        RatePanel("btn_Never").BtnOnClick();
        Assert.Null(Tagged("RateUs"));
        Assert.Equal(State.LEVELCOMPLETE, Current);
        UserPrefs.Load();
        Assert.True(Variables.neverRateUs && UserPrefs.isRatesUS);
    }

    [Fact]
    public void RateUsStarsFillThenOpenTheStoreAndLevelComplete()
    {
        // Filled stars start hidden and empty stars start visible, and both rows use the same
        // child names, so a rating shows as a swap between the two rows.
        GameObject panel = Add("RateUs", "RateUs"), filled = Add("FilledStars", "Untagged", panel), empty = Add("EmptyStars", "Untagged", panel);
        for (int i = 1; i <= 5; i++)
        {
            Add("Image" + i, "Untagged", filled).SetActive(false);
            Add("Image" + i, "Untagged", empty);
        }
        RateUsContoller controller = On<RateUsContoller>("Star4", "Untagged", panel);
        Engine.Frame();
        controller.BtnOnClick();
        // For Star4, filled children 0 to 3 become active and empty children 0 to 3 are hidden,
        // while only the fifth empty star stays visible.
        Assert.Equal(new[] { true, true, true, true, false }, Enumerable.Range(0, 5).Select(i => filled.transform.GetChild(i).gameObject.activeSelf));
        Assert.Equal(new[] { false, false, false, false, true }, Enumerable.Range(0, 5).Select(i => empty.transform.GetChild(i).gameObject.activeSelf));
        // neverRateUs is set at once, but isRatesUS changes only when the delayed store opening
        // runs.
        Assert.True(Variables.neverRateUs);
        Assert.False(UserPrefs.isRatesUS);
        Engine.Run(0.6f);
        Assert.Contains(StorePage, Engine.Log);
        Assert.True(UserPrefs.isRatesUS);
        Assert.Null(Tagged("RateUs"));
        Assert.Equal(State.LEVELCOMPLETE, Current);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ThankYouShowsThePurchaseOrTheRestoreTextAndOkCloses(bool restore)
    {
        // The flag is set before Engine.Frame so the listener reads it when it starts: false must
        // show the purchase image and true the unlocked image.
        Variables.isBtnRestoreSource = restore;
        GameObject panel = Add("LevelThankyou", "LevelThankyou");
        LevelThankyouListener listener = panel.AddComponent<LevelThankyouListener>();
        listener.successful_purchase_text = On<Image>("Purchase", "Untagged", panel);
        listener.successul_unlocked_text = On<Image>("Unlocked", "Untagged", panel);
        Engine.Frame();
        Assert.Equal(!restore, listener.successful_purchase_text.enabled);
        Assert.Equal(restore, listener.successul_unlocked_text.enabled);
        listener.OnOkBtnClick();
        Assert.Null(Tagged("LevelThankyou"));
    }

    /// <summary>
    /// Sets the gem total first, then adds a Count label tagged lbl_HintCount and one listener for
    /// each button, each on its own child so the child's name picks the action.
    /// </summary>
    GameObject HintMenu(int gems)
    {
        UserPrefs.totalGems = gems;
        GameObject menu = Add("HintMenu", "HintMenu");
        On<Text>("Count", "lbl_HintCount", menu);
        foreach (string button in new[] { "btn_Buy", "btn_Cancel", "btn_No" })
        {
            On<HintMenuListener>(button, "Untagged", menu);
        }
        Engine.Frame();
        return menu;
    }

    [Fact]
    public void HintMenuBuysThreeHintsForTwoGemsAndCloses()
    {
        // Two gems are enough: Buy spends both, shows 3 in Count and closes the menu, and the
        // reload confirms 0 gems and 3 hints were saved.
        GameObject menu = HintMenu(2);
        Child<HintMenuListener>(menu, "btn_Buy").BtnOnClick();
        Assert.Equal("3", Child<Text>(menu, "Count").text);
        Assert.Null(Tagged("HintMenu"));
        UserPrefs.Load();
        Assert.Equal(0, UserPrefs.totalGems);
        Assert.Equal(3, UserPrefs.hints);
    }

    [Fact]
    public void HintMenuWithFewerGemsAsksTheStoreAndCancelAndNoClose()
    {
        // With one gem, Buy asks billing for a product instead. While unpaid, gems, hints, coins
        // and the MAINMENU state stay unchanged. Once Billing.paid is true, the same click adds
        // 6500 coins and moves to THANKYOU.
        GameObject menu = HintMenu(1);
        Child<HintMenuListener>(menu, "btn_Buy").BtnOnClick();
        Assert.Contains("Billing.Purchase com.brilaro.mermaid.coins6500: unpaid", Engine.Log);
        Assert.Equal(1, UserPrefs.totalGems);
        Assert.Equal(0, UserPrefs.hints + UserPrefs.totalCoins);
        Assert.Equal(State.MAINMENU, Current);
        Billing.paid = true;
        Child<HintMenuListener>(menu, "btn_Buy").BtnOnClick();
        Assert.Equal(6500, UserPrefs.totalCoins);
        Assert.Equal(State.THANKYOU, Current);
        Child<HintMenuListener>(menu, "btn_Cancel").BtnOnClick();
        Assert.Null(Tagged("HintMenu"));
        // A new menu with zero gems checks that No also closes the menu.
        Child<HintMenuListener>(HintMenu(0), "btn_No").BtnOnClick();
        Assert.Null(Tagged("HintMenu"));
    }

    [Fact]
    public void HintButtonPunchesEveryFiveSecondsAndHidesAndShows()
    {
        // HintBtnScript is added next to a CanvasGroup, which HidePanel and ShowPanel change.
        HintBtnScript hint = Add("HintBtn", "Untagged", null, typeof(CanvasGroup), typeof(HintBtnScript)).GetComponent<HintBtnScript>();
        Engine.Frame();
        // Exactly two PunchScale entries must appear in 5.1 seconds of engine time.
        Engine.Run(5.1f);
        Assert.Equal(2, Engine.Log.Count(line => line.StartsWith("iTween.PunchScale HintBtn")));
        CanvasGroup group = hint.GetComponent<CanvasGroup>();
        // Hiding must set alpha to zero and turn off both interaction and raycast blocking, and
        // showing must restore all three.
        hint.HidePanel();
        Assert.False(group.alpha > 0 || group.interactable || group.blocksRaycasts);
        hint.ShowPanel();
        Assert.True(group.alpha == 1 && group.interactable && group.blocksRaycasts);
    }

    [Fact]
    public void LevelCompleteAndLevelFailNeverOpenTwice()
    {
        // Entering the same state twice must not instantiate its pop-up again, so only two
        // Instantiate lines appear, in this order.
        Game.ChangeState(State.LEVELCOMPLETE);
        Game.ChangeState(State.LEVELCOMPLETE);
        Game.ChangeState(State.LEVELFAIL);
        Game.ChangeState(State.LEVELFAIL);
        Assert.Equal(new[] { "Instantiate LevelComplete", "Instantiate LevelFail" }, Engine.Log.Where(line => line.StartsWith("Instantiate")));
    }

    [Fact]
    public void AStateChangeClosesThePopUpOfTheStateLeft()
    {
        // Leaving LEVELSETTINGS removes its pop-up, and leaving CRASHED removes LevelCrash and
        // records CRASHED as the previous state.
        Game.ChangeState(State.LEVELSETTINGS);
        Game.ChangeState(State.CRASHED);
        Assert.Null(Tagged("LevelSettings"));
        Assert.NotNull(Tagged("LevelCrash"));
        Game.ChangeState(State.MAINMENU);
        Assert.Null(Tagged("LevelCrash"));
        Assert.Equal(State.CRASHED, Game.GetPreviousGameState());
    }

    [Fact]
    public void StoreDoesNotOpenFromThankYouButIsLoggedAlways()
    {
        // Going from THANKYOU to STORE closes the thank-you panel but opens no store menu, while a
        // second STORE change opens it. The analytics event is logged both times.
        Game.ChangeState(State.THANKYOU);
        Game.ChangeState(State.STORE);
        Assert.Null(Tagged("LevelThankyou"));
        Assert.Null(Tagged("StoreMenu"));
        Game.ChangeState(State.STORE);
        Assert.NotNull(Tagged("StoreMenu"));
        Assert.Equal(2, Engine.Log.Count(line => line == "GameAnalytics design Store:Open"));
    }

    [Fact]
    public void TutorialShowsTheAttackInstructionOnceThenGoesToGameplay()
    {
        // The first TUTORIAL change shows AttackInstruction and stays in TUTORIAL. With
        // challengeState set, the change goes straight to GAMEPLAY and clears the flag.
        Game.ChangeState(State.TUTORIAL);
        Assert.NotNull(Tagged("AttackInstruction"));
        Assert.Equal(State.TUTORIAL, Current);
        Variables.challengeState = true;
        Game.ChangeState(State.TUTORIAL);
        Assert.Equal(State.GAMEPLAY, Current);
        Assert.False(Variables.challengeState);
    }

    [Fact]
    public void PurchaseCreditsWhatAPaidProductNamesAndOpensThankYou()
    {
        // An unpaid purchase credits nothing and stays at MAINMENU, and a paid test product
        // credits nothing. A paid product whose id carries counts credits 2500 coins and 8 gems,
        // saves them and opens the thank-you panel.
        Game.PurchasePackage("com.brilaro.mermaid.coins2500gems8");
        Assert.Equal(0, UserPrefs.totalCoins + UserPrefs.totalGems);
        Assert.Equal(State.MAINMENU, Current);
        Billing.paid = true;
        Game.PurchasePackage("android.test.purchased");
        Assert.Equal(0, UserPrefs.totalCoins + UserPrefs.totalGems);
        Game.PurchasePackage("com.brilaro.mermaid.coins2500gems8");
        UserPrefs.Load();
        Assert.Equal(2500, UserPrefs.totalCoins);
        Assert.Equal(8, UserPrefs.totalGems);
        Assert.Equal(State.THANKYOU, Current);
        Assert.NotNull(Tagged("LevelThankyou"));
    }
}
