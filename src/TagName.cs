/// <summary>
/// Holds tag names as constants to compare against tag strings.
/// </summary>
public static class TagName 
{
	public const string COMMON_MANAGER = "CommonManager";
	public const string EDITOR_ONLY = "EditorOnly";
	/// <summary>
	/// Finish, Respawn, Player, MainCamera, GameController, EditorOnly and Untagged are Unity's
	/// built-in tags, and the others must exist in the project's tag list.
	/// </summary>
	public const string FINISH = "Finish";
	public const string GAME_CONTROLLER = "GameController";
	public const string GAME_OVER_LINE = "GameOverLine";
	public const string GOAL_POINT = "GoalPoint";
	public const string MAIN_CAMERA = "MainCamera";
	public const string OUTSIDE_OBJECT = "OutsideObject";
	public const string PLATFORMS = "Platforms";
	public const string PLAYER = "Player";
	public const string RESPAWN = "Respawn";
	public const string UDON = "Udon";
	public const string UICAMERA = "UICamera";
	public const string UNTAGGED = "Untagged";
}
