/// <summary>
/// Holds the names of panels under "Canvas", which callers pass as child names to TransitionManager
/// to show or hide one screen, along with integer positions in TransitionManager.screenList. The
/// fields are static and not const, so every use reads the current value, and any assignment to one
/// changes it for all callers.
/// </summary>
public class GameScreen
{
	public static string Splash = "SplashPanel";
	public static string Exit = "ExitPanel";
	public static string MainMenu = "MainMenuPanel";
	public static string MapSelection = "MapSelectionPanel";
	public static string MapPurchase = "MapPurchasePanel";
	public static string WeaponSelection = "WeaponSelectionPanel";
    public static string WeaponPurchase = "WeaponPurchasePanel";
	public static string WaveSelection = "WaveSelectionPanel";
	public static string InfinitySelection = "InfinitySelectionPanel";
	public static string Loading="LoadingPanel";
	public static string GamePlay = "GamePlay";
	public static string Hud = "HudPanel";
	public static string Bullet = "BulletPurchasePanel";
	public static string Paused = "PausedPanel";
	public static string GameOver = "GameOverPanel";
    public static string Completed = "GameCompletedPanel";

	// Indexes into TransitionManager.screenList, for SetActive(int). CoinMap and PurchaseMap are
	// both the map purchase screen.
	public static int Start = 0;
	public static int Confirm = 1;
	public static int Menu = 2;
	public static int Weapon = 3;
	public static int PurchaseMap = 4;
	public static int CoinMap = 4;
	public static int CoinWeapon = 5;
}
