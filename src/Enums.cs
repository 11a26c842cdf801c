/// <summary>
/// Named values the game shares: particle systems looked up by id, locks, screen orientation,
/// banner size and position, and transparency direction.
/// </summary>
public enum Particle_name {
	Task_Complition,
	Ending_celebrations
}

public enum LockID {
	None,
	Surgery,
	babyCleaning
}

public enum ResolutionType {
	Portrait,
	LandScape
}

public enum BannerSize {
	Banner,
	SmartBanner,
	MediumRectangle,
	IABBanner,
	Leaderboard
}

/// <summary>
/// The names match AdPosition's but in another order, so convert by name rather than by number.
/// </summary>
public enum BannerPosition {
	Bottom,
	Top,
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight,
	Center
}

public enum Transparency {
	zeroToOne,
	oneToZero
}

/// <summary>
/// The mother's lip expressions, used as indices into MomyAnimationController.lips.
/// </summary>
public enum LipAnim {
}

public enum LipAnim1 {
}

public enum SceneToLoad {
}
