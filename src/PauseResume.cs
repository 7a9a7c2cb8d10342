using UnityEngine;

/// <summary>
/// On the object tagged "Manager": Freeze and UnFreeze stop and restart game time, pauseGame and
/// resumeGame set and clear the paused state.
/// </summary>
public class PauseResume : MonoBehaviour
{
    public void Freeze()
    {
        Time.timeScale = 0;
    }

    public void UnFreeze()
    {
        Time.timeScale = 1;
    }

    public void pauseGame()
    {
        Variables.isPaused = true;
    }

    public void resumeGame()
    {
        Variables.isPaused = false;
    }
}
