/*
 * Builds a throwaway scene 9 where a ChildCount object parents one car, and checks both are gone
 * two frames after the car is destroyed.
 */
using UnityEngine;
using Xunit;

public class EngineTests
{
	[Fact]
	public void AWaveWithNoCarsLeftIsRemoved()
	{
		var car = new GameObject[1];
		Engine.Scenes[9] = () =>
		{
			var wave = new GameObject("Tanda");
			wave.AddComponent<ChildCount>();
			car[0] = new GameObject("Car");
			car[0].transform.parent = wave.transform;
		};
		Engine.Start(9);
		Engine.Frame();
		Assert.Equal(2, Engine.Objects.Count);
		Object.Destroy(car[0]);
		Engine.Frame();
		Engine.Frame();
		Assert.Empty(Engine.Objects);
	}
}
