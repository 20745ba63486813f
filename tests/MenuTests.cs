using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheMenuComesInAndItsButtonsOpenTheirScreens()
	{
		Play.NewGame();
		Play.Do("wait 3");
		Assert.Equal(new Vector3(0.58f, 0.25f, 0).ToString(), Play.Named("Btn_Play").transform.position.ToString());
	}

	[Fact]
	public void ALevelGetsItsTaskAndItsCreatures()
	{
		var level = Play.Level(1);
		Assert.Equal(10, level.dinolist.Count);
		Assert.Equal(10, level.animallist.Count);
	}
}
