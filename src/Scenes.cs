/// <summary>
/// Holds scene-name string constants for the main menu and game scenes.
/// </summary>
public class Scenes
{
    public static readonly string MAIN_MENU = "MainMenu";
    public static readonly string GAME_SCENE = "GameScene";
}
