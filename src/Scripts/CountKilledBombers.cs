/// <summary>
/// Holds one static int, killedBombers, shared by all code.
/// </summary>
public class CountKilledBombers
{
	public static int killedBombers;
}
