/// <summary>
/// Holds one static int, aliensShotDown, readable and writable from anywhere.
/// </summary>
public class BombdropSkirmishScore
{
	public static int aliensShotDown;
}
