/// <summary>
/// The screen now showing: "IntroScreen", "MapScreen", "ShopScreen" or "GamePlay". Each scene sets
/// it when it opens; ConfigGame.toggleMusic reads it.
/// </summary>
public class LockScene
{
	public static string currentScreen = "IntroScreen";
}
