/// <summary>
/// Static fields hold shared score and time values; bonus starts as 20 zeros, the strings empty.
/// </summary>
public class RetainTournamentScore
{
	public static int[] bonus = new int[20];
	public static string name = "";
	public static string finaltime = "";
	public static string score = "";
	public static int time;
	public static int bonusScore;
	public static int finalScore;
	public static int bombersResupplied;
	public static int target;
	public static int mission;
}
