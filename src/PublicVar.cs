/// <summary>
/// Counts shared by the coins and MyObject. CointCount is the coins left in the batch; TotalCount
/// goes down by one for every coin taken.
/// </summary>
public class PublicVar {
	public static int CointCount = 0;
	public static int TotalCount = 0;
}
