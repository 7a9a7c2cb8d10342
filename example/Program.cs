// The example does the engine's part, with the stand-in of stubs/: it builds the objects of the
// menu scene that the scripts look up, runs the frames and clicks as a player would, then, when the
// gameplay scene is loaded, builds the objects that the gameplay pop-ups look up. What happens is
// printed by the scripts' own logging and the stand-ins'.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Builds an object with these components, tags it, and hangs it under parent, or at the root
    /// when parent is null.
    /// </summary>
    static GameObject Add(string name, string tag, GameObject parent, params Type[] components)
    {
        // The initializer sets the tag after the constructor has run each component's Awake, so
        // such an Awake cannot find this object by tag.
        GameObject gameObject = new GameObject(name, components) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        return gameObject;
    }

    /// <summary>
    /// Find skips inactive objects, so a name under a hidden menu gives null and this throws.
    /// </summary>
    static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static void Step(string what)
    {
        Console.WriteLine();
        Console.WriteLine("== " + what);
    }

    static void Main()
    {
        Step("The menu scene starts");
        // The buttons hang under MainMenu, so hiding it hides them from Find.
        GameObject mainMenu = Add("MainMenu", "Untagged", null);
        foreach (string button in new[] { "btn_PlayMM", "btn_Settings", "btn_Facebook", "btn_Twitter", "btn_MoreGames" })
        {
            Add(button, "Untagged", mainMenu, typeof(MainMenuListener));
        }
        Add("SwitchScene", "Untagged", null, typeof(SwitchScene));
        Add("TapStreamManager", "Untagged", null, typeof(TapStreamManager));
        GameObject camera = Add("Main Camera", "MainCamera", null, typeof(Camera), typeof(TranslateObject));
        Add("Lion", "Untagged", Add("MenuPlayers", "Untagged", null));
        Add("pos1", "Untagged", null).transform.position = new Vector3(12, 3, -8);
        // GetSprite gives null for a name missing here, so every icon name the settings ask for
        // must be listed.
        Add("Referrer", "Referrer", null, typeof(ReferenceScript)).GetComponent<ReferenceScript>().sprites =
            Array.ConvertAll(new[] { "Sound", "Sound-p", "Music", "Music-p" }, name => new Sprite { name = name });

        GameObject levelSelection = Add("LevelSelection", "LevelSelectionMenu", null);
        // Inactive at first, so MenuManager counts MainMenu, index 0, as current; the listener
        // added next awakes at once but starts only in the first frame after this screen shows.
        levelSelection.SetActive(false);
        LevelSelectionMenuListener levels = levelSelection.AddComponent<LevelSelectionMenuListener>();
        levels.levelsContainer = Add("Grid", "Untagged", levelSelection, typeof(RectTransform));
        levels.levelButtons = new Button[18];
        for (int i = 0; i < 18; i++)
        {
            levels.levelButtons[i] = Add("Level" + (i + 1), "Untagged", levels.levelsContainer, typeof(Button)).GetComponent<Button>();
            Add("Lock", "Untagged", levels.levelButtons[i].gameObject);
        }
        levels.nextArrow = Add("Next", "Untagged", levelSelection);
        levels.previousArrow = Add("Previous", "Untagged", levelSelection);
        levels.coins = Add("Coins", "Untagged", levelSelection, typeof(Text)).GetComponent<Text>();
        // From index 0 SwitchNextMenu shows level selection; from index 1, the last, it starts the
        // level.
        Add("MenuManager", "Untagged", null, typeof(MenuManager)).GetComponent<MenuManager>().menus = new[] { mainMenu, levelSelection };
        // Two frames of 0.05 s: passed goes 0, 0.05, then 0.1 ends the loop.
        Engine.Run(0.1f);

        Step("Settings: the Sound toggle, then close");
        Find<MainMenuListener>("btn_Settings").BtnOnClick();
        // The pop-up the click opens is found by tag, and the objects its scripts look up are
        // built under it before the frame that starts them.
        GameObject settings = GameObject.FindWithTag("LevelSettings");
        Add("SoundIcon", "btnSound", settings, typeof(Image));
        Add("MusicIcon", "btnMusic", settings, typeof(Image));
        foreach (string button in new[] { "SoundToggle", "MusicToggle", "btn_Cancel" })
        {
            Add(button, "Untagged", settings, typeof(LevelSettingsListener));
        }
        Engine.Frame();
        Console.WriteLine("Sound icon: " + GameObject.FindWithTag("btnSound").GetComponent<Image>().sprite.name);
        Find<LevelSettingsListener>("SoundToggle").BtnOnClick();
        Console.WriteLine("Sound icon: " + GameObject.FindWithTag("btnSound").GetComponent<Image>().sprite.name);
        Find<LevelSettingsListener>("btn_Cancel").BtnOnClick();

        Step("Play");
        Find<MainMenuListener>("btn_PlayMM").BtnOnClick();
        Engine.Frame();
        Console.WriteLine("Main Camera at " + camera.transform.position + ", TranslateObject enabled: " + camera.GetComponent<TranslateObject>().enabled);
        Console.WriteLine("Coins shown: " + levels.coins.text + ", level buttons clickable: " + Array.FindAll(levels.levelButtons, button => button.interactable).Length);

        // Read as the index of the first locked level: 1 for a new player; at 18 or more nothing
        // is locked and this step is skipped.
        int firstLocked = UserPrefs.unlockLevelsArrays[0];
        if (firstLocked < 18)
        {
            Step("The first locked level, index " + firstLocked);
            levels.onLevelBtnClick(firstLocked);
        }
        Step("The first level, index 0");
        levels.onLevelBtnClick(0);
        // LoadScene yields once before loading, so the load lands a frame after the click.
        Engine.Run(0.1f);
        // Loading only logs the call here, so the log is checked; Contains compares whole lines,
        // so the text must be exact.
        if (!Engine.Log.Contains("SceneManager.LoadSceneAsync mountain_lion"))
        {
            Console.WriteLine("The gameplay scene was not loaded.");
            return;
        }

        Step("The gameplay scene is loaded");
        // No scene was unloaded, so the menu objects and camera stay; the gameplay objects are
        // added beside them.
        Add("Manager", "Manager", null, typeof(PauseResume));
        Add("Player", "Player", null, typeof(Animator));
        camera.AddComponent<Radar>();
        Add("Hud", "Hud", null, typeof(EventHandler));

        Step("Pause, then Resume");
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.PAUSEMENU);
        // Added to the pause pop-up that ChangeState opened: it awakes now and starts in the next
        // frame.
        LevelExitListener pause = GameObject.FindWithTag("PauseMenu").AddComponent<LevelExitListener>();
        Engine.Frame();
        // Were time frozen, timeScale 0 makes each frame add 0 to Time.time, so no Invoke or
        // WaitForSeconds comes due until it is 1 again.
        Console.WriteLine("Paused: " + Variables.isPaused + ", timeScale " + Time.timeScale);
        pause.OnResumeClick();
        Console.WriteLine("Paused: " + Variables.isPaused + ", timeScale " + Time.timeScale + ", Radar enabled: " + camera.GetComponent<Radar>().enabled);

        Step("The level is completed, then Next");
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELCOMPLETE);
        GameObject complete = GameObject.FindWithTag("LevelComplete");
        LevelCompleteListener completed = complete.AddComponent<LevelCompleteListener>();
        // RectTransform among the types makes the button's transform a RectTransform.
        completed.btnNext = Add("btnNext", "Untagged", complete, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
        completed.btn_Home = Add("btn_Home", "Untagged", complete, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
        completed.btn_retry = Add("btn_retry", "Untagged", complete, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
        Engine.Frame();
        completed.onNextBtnClick();
        // Two frames, so a coroutine started by Next can get past its first yield.
        Engine.Run(0.1f);
        Console.WriteLine("Now at level index " + UserPrefs.currentLevel + ", mission " + Constants.currentLevelType + " x" + Variables.currentMissionCount);
    }
}
