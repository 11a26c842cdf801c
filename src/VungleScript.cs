/// <summary>
/// Holds the Vungle placement that the ad code asks for.
/// </summary>
public class VungleScript {

	public static string vunglePlacementID;
}
