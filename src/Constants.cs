/// <summary>
/// The mission of each level: its type, set when the level is chosen, and its count.
/// </summary>
public static class Constants
{
    public enum LevelType
    {
        All_TYPE,
        TREE_HIT,
        PROBS_HIT,
        HUMAN_KILLING,
        CAR_HIT,
        PROBS_HIT_TREES_HIT,
        HUMAN_HIT_CAR_HIT
    }

    public static LevelType currentLevelType;

    /// <summary>
    /// The mission count of each level, [episode - 1, level]: a row for each episode, a column for
    /// each of the levels 0 to 23.
    /// </summary>
    public static int[,] totalFoodPerLevel =
    {
        { 5, 5, 5, 5, 5, 5, 10, 10, 10, 10, 10, 10, 15, 15, 15, 15, 15, 15, 20, 20, 20, 20, 20, 20 }
    };
}
