/// <summary>
/// The store links of the game.
/// </summary>
public class ids {

	public const string PACKAGE_NAME = "com.example.schoolgame";
	public const string MORE_APPS_URL = "market://search?q=pub:Example";
}
