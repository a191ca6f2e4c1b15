using UnityEngine;
using Xunit;

public class OutsideTests
{
	[Fact]
	public void MenuCarRotateTurnsTheGarageCar()
	{
		Game.Load(0);
		GameObject car = Game.Object("Car");
		float before = car.transform.eulerAngles.y;
		Game.Run("frames 50");
		Assert.Equal(before + 15, car.transform.eulerAngles.y, 0.1f);
	}
}
