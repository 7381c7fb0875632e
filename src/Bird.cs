/// <summary>
/// The round's warning count for birds, which GamePlay clears when a round starts.
/// </summary>
public class Bird
{
	public static int WarningCounter;
}
