using UnityEngine;
using Xunit;

public class SplashTests : World
{
	[Fact]
	public void WaitAndChangeLevelLoadsItsIndexAfterItsTime()
	{
		Make<WaitAndChangeLevel>("Wait", w => { w.levelnumber = 1; w.changeOnStart = true; w.loadAfterTime = 2f; });
		Host.Run(1.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
