/*
 * Turns player sound requests into GameManager sound-state changes; the roar and thud methods play
 * only while the player selection menu is the current game state.
 */
using UnityEngine;

public class MenuPlayerSound : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void PlayAttackSound()
    {
        // Sound playback goes through GameManager.ChangeState with a sound state rather than a
        // direct audio call.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);


    }

    void PlayEatSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYEREATSOUND);
    }



    /// <summary>
    /// Unlike playRoarSound, this plays the roar in every game state.
    /// </summary>
    public void RoarSound()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ROARSOUND);
    }

    public void playFightIdleEffect()
    {
    }
    public void playRoarSound()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.PLAYERSELECTIONMENU))
        {

                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ROARSOUND);
            
            
        }

    }

    public void playThudSound()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.PLAYERSELECTIONMENU))
        {

                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUDSOUND);
            
        }
    }

}
