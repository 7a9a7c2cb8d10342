using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The screens of the menu scene in their order (main menu, the vehicle selection where there is
/// one, level selection), one shown at a time; moving on from the last one starts the level.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
    public GameObject[] menus;
    public bool isVehicleMenuPresent;

    /// <summary>
    /// Shows the vehicle selection when that is the state and the screen is there, else the first
    /// screen.
    /// </summary>
    public void StartMenu()
    {
        if (isVehicleMenuPresent && SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.VEHICLESELECTIONMENU)
        {
            ShowMenu(1);
        }
        else
        {
            ShowMenu(0);
        }
    }

    public void SwitchNextMenu()
    {
        int currentMenu = CurrentMenu();
        if (currentMenu < menus.Length - 1)
        {
            ShowMenu(currentMenu + 1);
        }
        else
        {
            Instantiate(Resources.Load("uGUIMenus/Loading"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
            StartCoroutine(LoadScene());
        }
    }

    public void SwitchPreviousMenu()
    {
        ShowMenu(System.Math.Max(CurrentMenu() - 1, 0));
    }

    /// <summary>
    /// Waits delay seconds of game time, then loads the gameplay scene.
    /// </summary>
    public IEnumerator LoadScene(float delay = 0)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadSceneAsync("mountain_lion");
    }

    int CurrentMenu()
    {
        return System.Array.FindIndex(menus, menu => menu.activeSelf);
    }

    void ShowMenu(int index)
    {
        for (int i = 0; i < menus.Length; i++)
        {
            menus[i].SetActive(i == index);
        }
    }
}
