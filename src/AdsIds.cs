/// <summary>
/// Ad settings; appId is this app's store URL, which the promotion scripts compare against.
/// </summary>
public class AdsIds {

	public static string appId;
}
