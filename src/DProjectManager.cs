/// <summary>
/// Static state of the mini-game gate, shared across scene loads in the style of ProjectManager.
/// </summary>
public class DProjectManager
{
	public static bool isReplay;
	/// <summary>
	/// The scene that the gate leads to once the mini-game is passed.
	/// </summary>
	public static string loadSceneName;
	public static int requiredScore;
	public static MiniGame miniGame;
}
