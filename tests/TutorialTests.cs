/*
 * Plays the tutorial level: the walker moves along x, a tap on it sends the hobo there and back
 * home, and tapping the back object loads the main menu.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Job 19: the tutorial.
/// </summary>
public class TutorialTests
{
	[Fact]
	public void TheWalkerComesAndGoesATapSendsTheHoboToItAndBackAndBackLoadsTheMenu()
	{
		Play.Start("tutorial");
		Transform walker = GameObject.Find("walker").transform;
		Transform player = GameObject.Find("hobo").transform;
		Vector3 home = player.position;
		// 1.7 s in, the walker is near x -6, and after 3.4 s it is near x -1.
		Play.Wait(1.7f);
		Assert.InRange(walker.position.x, -6.2f, -5.8f);
		Play.Wait(1.7f);
		Assert.InRange(walker.position.x, -1.2f, -0.8f);

		Play.Tap("walker");
		Play.Until(() => !hobo.moveForward, 3);
		Assert.True(Vector3.Distance(walker.position, player.position) < 0.3f);
		Play.Until(() => !hobo.targetClicked, 3);
		Assert.True(Vector3.Distance(home, player.position) < 0.2f);

		Play.Tap("back");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}
}
