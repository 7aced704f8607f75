/*
 * Holds global static settings: a 1280×720 design resolution, its size in world units at 72 pixels
 * per unit, ceiling values named for gun and hero stats, and store, ad and analytics strings.
 */
using UnityEngine;

public class Constants  {
	public static int SCREEN_WIDTH 		= 1280;
	public static int SCREEN_HEIGHT 	= 720;
	public static int RESOLUTION		= 72;

	/// <summary>
	/// Static fields initialize in declaration order, so SCREEN_WIDTH and RESOLUTION must stay
	/// above this line; the float cast keeps the fraction, giving 1280 / 72 ≈ 17.78 units instead
	/// of the integer 17.
	/// </summary>
	public static float SCREEN_UNIT_WIDTH 	= (float)SCREEN_WIDTH / RESOLUTION;
	public static float SCREEN_UNIT_HEIGHT 	= (float)SCREEN_HEIGHT / RESOLUTION;

	/// <summary>
	/// Halves of the unit size: 17.78 / 2 ≈ 8.89 wide and 10 / 2 = 5 high.
	/// </summary>
	public static float HALF_SCREEN_UNIT_WIDTH 	= SCREEN_UNIT_WIDTH / 2;
	public static float HALF_SCREEN_UNIT_HEIGHT	= SCREEN_UNIT_HEIGHT / 2;
	public static int VERSION_CODE		=	 1;

	public static float MAX_DAMAGE_GUN = 80;
	public static float MAX_FRATE_GUN 	= 13.5f;
	public static float MAX_WEIGHT_GUN 	= 6.5f;

	public static float MAX_DAMAGE_HEROES = 15;
	public static float MAX_HEALTH_HEROES = 120;
	public static float MAX_SPEED_HEROES = 120;

	public static string LINK_TO_ANRDOIR_RATE = "https://play.google.com/store/apps/details?id=com.example.zombiedefense";
	public static string LINK_TO_WP_RATE = "";
	public static string LINK_TO_IP_RATE  = "";

	public static string LINK_TO_ANRDOIR_STORE = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public static string LINK_TO_WP_STORE = "";
	public static string LINK_TO_IP_STORE = "";

	public static string LINK_TO_MORE_GAME = "http://studio.example/games/";

	public static string ID_INTERTITIAL_ADS = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

	public static string GA = "GA: UA-XXXXXXXX-X";

}
