/// <summary>
/// Shared constants: PlayerPrefs keys for settings, progress and tickets, scoring rates, and scene
/// build indices.
/// </summary>
public class Vars
{
    public const string MUSIC_ON = "MUSIC_ON";
    public const string SOUND_ON = "SOUND_ON";

    public const string SELECTED_LEVEL = "SELECTED_LEVEL";

    public const string PLAYER_TICKETS = "PLAYER_TICKETS";
    public const string TOTAL_PLAYER_SCORE = "TOTAL_PLAYER_SCORE";

    public const string STARS_LEVEL_INFO_PREFIX = "STARS_LEVEL_INFO_PREFIX";
    public const string SCORE_LEVEL_INFO_PREFIX = "SCORE_LEVEL_INFO_PREFIX";

    public const string COUNT_COMPLETED_LEVELS = "COUNT_COMPLETED_LEVELS";

    public const string SELECTED_PAGE = "SELECTED_PAGE";

    public const string COUNT_STARTING_APP = "COUNT_STARTING_APP";

    public const int COUNT_TICKETS_FOR_ADS = 1;

    public const string SENSEVITY = "SENSEVITY_GAME";
    public const float DEFAULT_SENSEVITY = 1.0f;

    /// <summary>
    /// FinishWindow multiplies these rates by the time left, targets hit and ammo left. For
    /// example, 3 bullets left score 3 × 50 = 150, and each star gained above the previous best
    /// adds 200.
    /// </summary>
    public const int SCORE_PER_SECOND = 10;
    public const int SCORE_PER_TARGETS = 25;
    public const int SCORE_PER_AMMO = 50;
    public const int SCORE_PER_RECORD = 200;

    public const int LOADING_SCENE_INDEX = 0;
    public const int MAIN_MENU_SCENE_INDEX = 1;

}
