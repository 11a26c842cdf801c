// Stand-ins for plug-ins the game only toggles or names: tk2dButton (a 2D toolkit's button),
// USocialFB (a social plug-in), and the namespaces UnityEngine.Purchasing and
// UnityEngine.SocialPlatforms, which the game names in a using and nothing more.
public class tk2dButton : UnityEngine.MonoBehaviour { }

public class USocialFB : UnityEngine.MonoBehaviour { }

namespace UnityEngine.Purchasing
{
	/// <summary>Only here so that the namespace exists.</summary>
	internal static class Placeholder { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Only here so that the namespace exists.</summary>
	internal static class Placeholder { }
}
