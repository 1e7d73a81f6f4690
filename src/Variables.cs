/*
 * Shared game definitions: gameplay constants, audio mixer constants, serializable groups of
 * window references for the game and menu scenes, level and hit-zone data, enums for shot
 * strength, failure reasons, goal types and level status, and leaderboard and achievement ID
 * strings.
 */
using UnityEngine;

/// <summary>
/// GameSettings
/// </summary>
public struct GameSettings
{
    public const int COUNT_AMMO_PER_CONTINUE = 3;
    public const int COUNT_SECONDS_PER_CONTINUE = 30;
    public const float GROUND_Y = -5f;
}

/// <summary>
/// GameWindows
/// </summary>
[System.Serializable]
public struct GameWindows
{
    public TargetWindow TargetWindow;
    public InGameWindow InGameWindow;
    public PauseWindow PauseWindow;
    public GameOverWindow GameOverWindow;
    public FinishWindow FinishWindow;
    /// <summary>
    /// FreeTicketWindow is referenced both in this group and in MenuWindows.
    /// </summary>
    public FreeTicketWindow FreeTicketWindow;

    public GameObject canvasIndicator;
}

/// <summary>
/// MenuWindows
/// </summary>
[System.Serializable]
public struct MenuWindows
{
    public BackgroundWindow BackgroundWindow;
    public MainMenuWindow MainMenuWindow;
    public SelectLevelWindow SelectLevelWindow;
    public SettingsWindow SettingsWindow;
    public FreeTicketWindow FreeTicketWindow;
}

/// <summary>
/// Per-level goals next to the level prefab; TargetWindow reads the same four goal fields from
/// LevelData_New.
/// </summary>
[System.Serializable]
public struct LevelData
{
    public GameObject prefab;
    public int targets;
    public int ammo;
    public float time;
    public int score;
}

/// <summary>
/// TypeShot
/// </summary>
public enum TypeShot
{
    None,
    Normal,
    Medium,
    High
}

/// <summary>
/// AudioMixerVars
/// </summary>
public struct AudioMixerVars
{
    /// <summary>
    /// Mixer levels are in decibels; -80 is the mixer's lowest level and serves here as mute.
    /// </summary>
    public const float MUTE = -80f;
    public const string KEY_SOUND_VOLUME = "soundVolume";
    public const float SOUND_NORMAL = -1;
    public const string KEY_MUSIC_VOLUME = "musicVolume";
    public const float MUSIC_NORMAL = -15;
}

/// <summary>
/// GameFailedType
/// </summary>
public enum GameFailedType
{
    None,
    Ammo,
    Time,
    NotAliveTargets,
    TargetOutOfBounds
}

/// <summary>
/// HitZone
/// </summary>
[System.Serializable]
public struct HitZone
{
    public TargetZone zone;
    public int score;
}

[System.Serializable]
public struct TargetZone
{
    /// <summary>
    /// Describes one scoring zone with a best-target point, a sphere radius, a score cap and a
    /// curve; HitZone pairs such a zone with a score.
    /// </summary>
    public Transform bestTargetTransform;
    public float boundingSphereRadius;
    public int maxScore;
    public AnimationCurve bestTargetPointsCurve;
}

/// <summary>
/// TargetType
/// </summary>
public enum TargetType
{
    None,
    Ammo,
    Time,
    Targets,
    Score
}

/// <summary>
/// StatusLevel
/// </summary>
public enum StatusLevel
{
    BLOCKED,
    AVAIBLE,
    FINISHED
}

public static class GPGSIds
{
    public const string leaderboard_test0 = "LEADERBOARD_ID_0";
    public const string leaderboard_test1 = "LEADERBOARD_ID_1";


    public const string achievement_test0 = "ACHIEVEMENT_ID_0";
    public const string achievement_test1 = "ACHIEVEMENT_ID_1";
    public const string achievement_test2 = "ACHIEVEMENT_ID_2";
    public const string achievement_test3 = "ACHIEVEMENT_ID_3";
    public const string achievement_test4 = "ACHIEVEMENT_ID_4";
}
