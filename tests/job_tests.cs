// One short test a job of JOBS.md, each run through the scene, frames, touches and clicks.
using UnityEngine;
using Xunit;

public class job_tests : scene_test
{
	[Fact]
	public void TouchButton()
	{
		gui_button button = Find<gui_button>("TouchButton");
		TouchGui(250, 620);
		Assert.True(button.down_pressed && button.pressed);
		Assert.True(Drawn("Label (231, 605, 154x54) \"OK\" size 10 RGBA(0, 0, 0, 1)") && Drawn("Label (230, 605, 154x54) \"OK\" size 10 RGBA(1, 1, 1, 1)"));
		Host.Frame();
		Assert.False(button.down_pressed || button.pressed);
		TouchGui(250, 700);
		Assert.False(button.down_pressed || button.pressed);
	}
}
