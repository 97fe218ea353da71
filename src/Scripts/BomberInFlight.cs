/// <summary>
/// Shares static flags and counters; it has no methods.
/// </summary>
public class BomberInFlight
{
	public static bool landed;
	public static bool player;
	public static bool lifeDeducted;
	public static bool completed;
	public static int mission;
	public static int livesLeft;
}
