/*
 * Gathers string constants for Google Play Games achievements, leaderboards and events in one
 * static class so other code refers to each by field. Nothing here runs. As C# constants the
 * values are compiled into every calling assembly, so changing one means rebuilding those callers.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;

// Identifiers for Google Play achievements, leaderboards and events
public static class GPGSIds
{
    /// <summary>
    /// Names fall into three groups by prefix (achievement_, leaderboard_, event_), but the
    /// declarations mix them, so search by prefix rather than by position.
    /// </summary>
    public const string achievement_bomberman = "ACHIEVEMENT_BOMBERMAN_ID";
    public const string achievement_1_000_normal_mode = "ACHIEVEMENT_1_000_NORMAL_MODE_ID";
    public const string leaderboard_destroyed_enemys_infinite_mode = "LEADERBOARD_DESTROYED_ENEMYS_INFINITE_MODE_ID";
    public const string achievement_i_need_more_items = "ACHIEVEMENT_I_NEED_MORE_ITEMS_ID";
    public const string achievement_1_000_infinite_mode = "ACHIEVEMENT_1_000_INFINITE_MODE_ID";
    /// <summary>
    /// Event names use the same standart and onewave spellings as the gameModes enum.
    /// </summary>
    public const string event_scored_points_onewave_mode = "EVENT_SCORED_POINTS_ONEWAVE_MODE_ID";
    public const string event_scored_points_standart_mode = "EVENT_SCORED_POINTS_STANDART_MODE_ID";
    public const string leaderboard_level = "LEADERBOARD_LEVEL_ID";
    public const string achievement_tatatatatata = "ACHIEVEMENT_TATATATATATA_ID";
    public const string leaderboard_high_score_infinite_mode = "LEADERBOARD_HIGH_SCORE_INFINITE_MODE_ID";
    public const string achievement_too_easy = "ACHIEVEMENT_TOO_EASY_ID";
    public const string achievement_next = "ACHIEVEMENT_NEXT_ID";
    public const string leaderboard_destroyed_enemys_normal_mode = "LEADERBOARD_DESTROYED_ENEMYS_NORMAL_MODE_ID";
    public const string event_killed_the_opponents_onewave_mode = "EVENT_KILLED_THE_OPPONENTS_ONEWAVE_MODE_ID";
    public const string achievement_i_need_more_xp = "ACHIEVEMENT_I_NEED_MORE_XP_ID";
    public const string event_killed_the_opponents_standart_mode = "EVENT_KILLED_THE_OPPONENTS_STANDART_MODE_ID";
    public const string leaderboard_high_score_normal_mode = "LEADERBOARD_HIGH_SCORE_NORMAL_MODE_ID";
    public const string leaderboard_xp = "LEADERBOARD_XP_ID";
    public const string achievement_overgrown = "ACHIEVEMENT_OVERGROWN_ID";
}
