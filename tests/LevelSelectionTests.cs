/*
 * Tests the level selection screen, which is built from a main menu screen and a levels screen.
 * The levels screen holds 18 level buttons, each with a Lock child, inside a grid whose horizontal
 * anchored position marks the page shown. Levels saves the unlocked count and coins, then puts a
 * different count in memory, so what the screen shows must come from the saved prefs. The tests
 * then click level buttons, the store and back buttons and the page arrows, and read the game
 * state, the level type and the grid's position.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

public class LevelSelectionTests : SceneTest
{
    GameObject[] screens;

    /// <summary>The level selection screen, shown after the main menu, with unlocked levels saved.</summary>
    LevelSelectionMenuListener Levels(int unlocked)
    {
        UserPrefs.unlockLevelsArrays[0] = unlocked;
        UserPrefs.totalCoins = 120;
        UserPrefs.Save();
        // The in-memory count is reset to 1 after saving, so a screen that used memory rather than
        // the saved prefs would show one unlocked level.
        UserPrefs.unlockLevelsArrays[0] = 1;
        screens = Screens(Add("MainMenu"), Add("Levels", "LevelSelectionMenu"));
        // The main menu screen starts hidden so that Back is seen to show it again.
        screens[0].SetActive(false);
        LevelSelectionMenuListener levels = screens[1].AddComponent<LevelSelectionMenuListener>();
        levels.levelsContainer = Add("Grid", "Untagged", screens[1], typeof(RectTransform));
        levels.levelButtons = new Button[18];
        for (int i = 0; i < 18; i++)
        {
            levels.levelButtons[i] = On<Button>("Level" + i, "Untagged", levels.levelsContainer);
            Add("Lock", "Untagged", levels.levelButtons[i].gameObject);
        }
        levels.nextArrow = Add("Next", "Untagged", screens[1]);
        levels.previousArrow = Add("Previous", "Untagged", screens[1]);
        levels.coins = On<Text>("Coins", "Untagged", screens[1]);
        Engine.Frame();
        return levels;
    }

    /// <summary>
    /// Pages are 1000 units of the grid's x apart: page 0 is at x = 0, and Next moves toward
    /// negative x.
    /// </summary>
    static float Page(LevelSelectionMenuListener levels) => levels.levelsContainer.GetComponent<RectTransform>().anchoredPosition.x;

    /// <summary>
    /// A level reads as locked while its first child, the Lock object, is active.
    /// </summary>
    static bool Locked(LevelSelectionMenuListener levels, int level) => levels.levelButtons[level].transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void LevelSelectionUnlocksTheSavedLevelsAndStartsOrOffersThem()
    {
        LevelSelectionMenuListener levels = Levels(3);
        Assert.Equal("120", levels.coins.text);
        // With three levels open, indexes 0 to 2 are playable and unlocked. Index 3 is clickable
        // but locked, and offers the unlock panel. Index 4 is not interactable, so clicking it
        // leaves the state at MAINMENU.
        Assert.True(levels.levelButtons[2].interactable && !Locked(levels, 2));
        Assert.True(levels.levelButtons[3].interactable && Locked(levels, 3));
        Assert.False(levels.levelButtons[4].interactable);
        Assert.Equal(0, Page(levels));
        levels.onLevelBtnClick(4);
        Assert.Equal(State.MAINMENU, Current);
        levels.onLevelBtnClick(3);
        Assert.Equal(State.LOCKEDLEVELUNLOCK, Current);
        Assert.NotNull(Tagged("LockedLevelSkipCoinVideo"));
        // Index 2 is PROBS_HIT, and the gameplay load is logged one frame after the click.
        levels.onLevelBtnClick(2);
        Assert.Equal(Constants.LevelType.PROBS_HIT, Constants.currentLevelType);
        Assert.Equal(State.GAMEPLAY, Current);
        Assert.NotNull(Tagged("Loading"));
        Engine.Frame();
        Assert.Contains(GameplayLoad, Engine.Log);
        // Store swaps the level selection panel for the store menu, and Back shows the main menu
        // screen again.
        levels.onStoreBtnClick();
        Assert.Null(Tagged("LevelSelectionMenu"));
        Assert.Equal(State.STORE, Current);
        Assert.NotNull(Tagged("StoreMenu"));
        levels.onBackBtnClick();
        Assert.True(screens[0].activeSelf);
    }

    [Fact]
    public void TheThirdSixLevelCycleStartsAtLevelThirteen()
    {
        // Level types repeat every six indexes. Index 13 is 1 past 12 just as index 1 is past 0,
        // so both are TREE_HIT, and 17 is the last of the third cycle.
        LevelSelectionMenuListener levels = Levels(18);
        levels.onLevelBtnClick(13);
        Assert.Equal(Constants.LevelType.TREE_HIT, Constants.currentLevelType);
        levels.onLevelBtnClick(17);
        Assert.Equal(Constants.LevelType.PROBS_HIT_TREES_HIT, Constants.currentLevelType);
    }

    [Theory]
    [InlineData(7, -1000)]
    [InlineData(13, -2000)]
    public void LevelSelectionOpensOnThePageOfTheUnlockedLevels(int unlocked, float page)
    {
        // An unlocked count of 7 opens on page 1 (x = -1000) and 13 opens on page 2 (x = -2000);
        // on these middle pages both arrows show.
        LevelSelectionMenuListener levels = Levels(unlocked);
        Assert.Equal(page, Page(levels));
        Assert.True(levels.previousArrow.activeSelf && levels.nextArrow.activeSelf);
    }

    [Fact]
    public void LevelSelectionArrowsHideAtBothEnds()
    {
        // From page 0 with one level open, Previous is hidden. Next stays visible until the third
        // click reaches -3000, where it hides, and a fourth click leaves x at -3000. Three
        // Previous clicks then bring x back to 0 and hide Previous.
        LevelSelectionMenuListener levels = Levels(1);
        Assert.False(levels.previousArrow.activeSelf);
        levels.NextOnCLick();
        levels.NextOnCLick();
        Assert.True(levels.nextArrow.activeSelf);
        levels.NextOnCLick();
        Assert.False(levels.nextArrow.activeSelf);
        levels.NextOnCLick();
        Assert.Equal(-3000, Page(levels));
        levels.PreviousOnCLick();
        levels.PreviousOnCLick();
        Assert.True(levels.previousArrow.activeSelf);
        levels.PreviousOnCLick();
        Assert.False(levels.previousArrow.activeSelf);
        Assert.Equal(0, Page(levels));
    }
}
