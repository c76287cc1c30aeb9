/// <summary>
/// Which character model the player plays; it indexes the players, arrows and models of a scene.
/// </summary>
public class gameplay {

	public static int count = 0;
}
