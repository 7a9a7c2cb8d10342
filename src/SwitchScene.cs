/*
 * On start, asks MenuManager for its starting menu and switches to menu background sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScene : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        SingeltonBase<MenuManager>.Instance.StartMenu();
        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.MENUSOUND);
    }
	
}
