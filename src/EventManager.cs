/// <summary>
/// GameState
/// </summary>
public enum GameState
{
    /// <summary>
    /// None comes first, so an unset state field reads as None.
    /// </summary>
    None,
    PreGame,
    Play,
    Pause,
    GameOver,
    Finish,
    Continue
};

/// <summary>
/// MenuState
/// </summary>
public enum MenuState
{
    None,
    MainMenu,
    SelectLevel,
    Play,
    Settings,
}
