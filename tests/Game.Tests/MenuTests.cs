using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayLoadsLevelSelection()
	{
		Run.Scene(0);
		Run.Do("frames 2", "tap 243 302", "frames 1");
		Assert.True(Run.Saw("handheld StartActivityIndicator"));
		Assert.True(Run.Saw("load 5"));
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "stage1"));
	}
}
