using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void FirstLaunchReachesARunWithARisingScore()
	{
		Play.Start();
		Assert.Contains("Panel_Language", Play.Do("wait 1.2", "show"));
		Assert.Contains("Panel_Story", Play.Do("click Button_USA", "wait 1", "show"));
		Play.Do("click Button_ContinueCutscene", "wait 1", "click Button_ContinueCutscene", "wait 1", "click Button_ContinueCutscene", "wait 3");
		Assert.Equal(1, Application.loadedLevel);
		Play.NewHero("Sting");
		Play.Do("click Button_Menu", "click Button_Options", "click Checkbox_Tutorial", "click Button_BackOptions", "click Button_Home", "click Button_Play", "wait 6");

		Assert.Equal("Running", Player_Controller.instance.state);
		float first = ScoreManager.instance.score;
		Play.Do("wait 1");
		Assert.True(ScoreManager.instance.score > first);
		Assert.True(Player_Controller.instance.transform.position.z > -100);
	}
}
