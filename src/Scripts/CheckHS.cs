public class CheckHS
{
	// the game's secret that DHS.getMac checks registration codes against
	public static readonly string highscore = "TurretWars-HS-1.6";
}
