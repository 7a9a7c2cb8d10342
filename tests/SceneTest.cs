using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

// The tests share the engine's static state (scene, Time, UserPrefs), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene at time 0, a new player's prefs in a file of the tests' own,
/// and a store that answers unpaid. The helpers build scene objects as the engine would.
/// </summary>
public abstract class SceneTest
{
    static SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-PlayerPrefs.txt"));
    }

    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        UserPrefs.Load();
        UserPrefs.isAmazonBuild = false;
        Variables.Reset();
        Variables.rateCount = 0;
        Variables.neverRateUs = Variables.isBtnRestoreSource = false;
        Billing.paid = false;
    }

    protected static GameManager Game => SingeltonBase<GameManager>.Instance;
    protected static SoundManager Sound => SingeltonBase<SoundManager>.Instance;
    protected static State Current => Game.GetCurrentGameState();
    protected static string Effect => Sound.effectSource.clip.name;
    protected const string GameplayLoad = "SceneManager.LoadSceneAsync mountain_lion";

    protected static GameObject Add(string name, string tag = "Untagged", GameObject parent = null, params Type[] components)
    {
        GameObject gameObject = new GameObject(name, components) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        return gameObject;
    }

    protected static T On<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component
    {
        return Add(name, tag, parent, typeof(T)).GetComponent<T>();
    }

    protected static T Child<T>(GameObject parent, string name)
    {
        return parent.transform.FindChild(name).GetComponent<T>();
    }

    protected static GameObject Tagged(string tag) => GameObject.FindWithTag(tag);

    protected static GameObject[] Screens(params GameObject[] screens)
    {
        On<MenuManager>("MenuManager").menus = screens;
        return screens;
    }

    protected static Button UIButton(string name, GameObject parent)
    {
        return Add(name, "Untagged", parent, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
    }

    /// <summary>The objects of the gameplay scene that its pop-ups look up.</summary>
    protected static void Gameplay()
    {
        Add("Manager", "Manager", null, typeof(PauseResume));
        Add("Player", "Player", null, typeof(Animator));
        Add("Main Camera", "MainCamera", null, typeof(Camera), typeof(Radar));
        Add("Hud", "Hud", null, typeof(EventHandler));
        Game.ChangeState(State.GAMEPLAY);
    }
}
