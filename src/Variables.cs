/// <summary>
/// The state of a level run, and of the rate prompt, kept across scenes.
/// </summary>
public static class Variables
{
    public static bool isLevelComplete, isLevelFail, isPaused, isBtnRestoreSource, neverRateUs, challengeState;
    public static int rateCount, currentMissionCount;

    /// <summary>
    /// Clears what a level run leaves behind; the rate prompt's count goes on.
    /// </summary>
    public static void Reset()
    {
        isLevelComplete = false;
        isLevelFail = false;
        isPaused = false;
        challengeState = false;
        currentMissionCount = 0;
    }
}
