/*
 * Holds the player's saved data in static fields that any code reads and writes directly. The
 * static constructor loads them from PlayerPrefs the first time any member is touched, and Save
 * writes every field but isAmazonBuild back and flushes to disk. The keys on both sides are the
 * field names, and the two arrays travel as comma-joined strings, so Save and Load must agree on
 * the separator and element formats.
 */
using System;
using UnityEngine;

/// <summary>
/// The saved player data, read from PlayerPrefs when first used; Save writes it back. A new player
/// has sound and music on, one episode, unlocked, with its first level unlocked, and no coins, gems
/// or hints. isAmazonBuild is a build setting, false for the Google Play build, and is not saved.
/// </summary>
public static class UserPrefs
{
    public static bool isAmazonBuild = false;

    public static int totalCoins, totalGems, hints, currentLevel, currentEpisode;
    public static bool isSound, isMusic, recordEnabled, isRatesUS, isFbFan, isTwitterAnnouncer, isGoogleSignedIn;
    public static float accelerometerFactor;
    public static int[] unlockLevelsArrays;
    public static bool[] episodeUnlockArray;

    static UserPrefs()
    {
        // Runs after the isAmazonBuild initializer and before any first read, so a new player gets
        // the defaults without a call.
        Load();
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("totalCoins", totalCoins);
        PlayerPrefs.SetInt("totalGems", totalGems);
        PlayerPrefs.SetInt("hints", hints);
        PlayerPrefs.SetInt("currentLevel", currentLevel);
        PlayerPrefs.SetInt("currentEpisode", currentEpisode);
        PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
        PlayerPrefs.SetInt("isMusic", isMusic ? 1 : 0);
        PlayerPrefs.SetInt("recordEnabled", recordEnabled ? 1 : 0);
        PlayerPrefs.SetInt("isRatesUS", isRatesUS ? 1 : 0);
        PlayerPrefs.SetInt("isFbFan", isFbFan ? 1 : 0);
        PlayerPrefs.SetInt("isTwitterAnnouncer", isTwitterAnnouncer ? 1 : 0);
        PlayerPrefs.SetInt("isGoogleSignedIn", isGoogleSignedIn ? 1 : 0);
        PlayerPrefs.SetFloat("accelerometerFactor", accelerometerFactor);
        PlayerPrefs.SetString("unlockLevelsArrays", string.Join(",", unlockLevelsArrays));
        // Joining bools gives "True" and "False", the forms bool.Parse reads back in Load.
        PlayerPrefs.SetString("episodeUnlockArray", string.Join(",", episodeUnlockArray));
        PlayerPrefs.Save();
    }

    public static void Load()
    {
        totalCoins = PlayerPrefs.GetInt("totalCoins", 0);
        totalGems = PlayerPrefs.GetInt("totalGems", 0);
        hints = PlayerPrefs.GetInt("hints", 0);
        currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
        // Episodes count from 1; the mission table's row is episode - 1.
        currentEpisode = PlayerPrefs.GetInt("currentEpisode", 1);
        isSound = PlayerPrefs.GetInt("isSound", 1) == 1;
        isMusic = PlayerPrefs.GetInt("isMusic", 1) == 1;
        recordEnabled = PlayerPrefs.GetInt("recordEnabled", 0) == 1;
        isRatesUS = PlayerPrefs.GetInt("isRatesUS", 0) == 1;
        isFbFan = PlayerPrefs.GetInt("isFbFan", 0) == 1;
        isTwitterAnnouncer = PlayerPrefs.GetInt("isTwitterAnnouncer", 0) == 1;
        isGoogleSignedIn = PlayerPrefs.GetInt("isGoogleSignedIn", 0) == 1;
        accelerometerFactor = PlayerPrefs.GetFloat("accelerometerFactor", 1);
        // A new player gets {1}; a stored empty string would split into one empty item, which
        // int.Parse rejects with a FormatException.
        unlockLevelsArrays = Array.ConvertAll(PlayerPrefs.GetString("unlockLevelsArrays", "1").Split(','), int.Parse);
        episodeUnlockArray = Array.ConvertAll(PlayerPrefs.GetString("episodeUnlockArray", "True").Split(','), bool.Parse);
    }
}
