/// <summary>
/// Statics shared by every instance and scene; DemoScene resets them.
/// </summary>
public class GameController
{
	public static float playerHealth = 100;
	public static bool gamePaused;
	public static int score;
	public static int numberOFEnemy;
}
