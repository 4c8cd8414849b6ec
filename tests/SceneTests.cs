/*
 * Follows the scene flow from the loading screen to the menu, into the game and, once the police
 * catch the car, back to the menu. It checks when each change happens and the score text shown at
 * game over.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void TheLoadingScreenShowsItsTextThenLoadsTheMenu()
	{
		Do("wait 2.9");
		Assert.Equal("Loading...", Get<GUIText>("LoadingText").text);
		Assert.Equal(0, Engine.scene);
		Do("wait 0.2");
		// The loading scene changes to the menu between 2.9 and 3.1 s.
		Assert.Equal(1, Engine.scene);
	}

	[Fact]
	public void PlayInTheMenuLoadsTheGameTwoSecondsLater()
	{
		Do("wait 4");
		Assert.False(Get<GUITexture>("LoadingImage").enabled);
		Do("tap 400 240", "wait 1.9");
		Assert.Contains("sound touch at (0.00, 0.00, 0.00)", printed);
		Assert.True(Get<GUITexture>("LoadingImage").enabled);
		Assert.False(Host.Find("MoreGames").activeSelf);
		// The play tap shows the loading image and hides More Games at once, but the game scene
		// loads only between 1.9 and 2.1 s.
		Assert.Equal(1, Engine.scene);
		Do("wait 0.2");
		Assert.Equal(2, Engine.scene);
	}

	[Fact]
	public void DoingNothingThePoliceCatchTheCarAndTheMenuLoadsAgain()
	{
		Play();
		PlayerPrefs.SetInt("car", 3);
		Assert.True(RunUntil(() => Host.Find("GameOver").activeSelf, 120));
		float caught = Time.timeSinceLevelLoad;
		// A second catch message after game over must not play the police radio again, so the
		// count stays at 1.
		Host.Find("Player").SendMessage("OnTriggerEnter", Get<Collider>("Police"));
		Assert.Equal(1, Count("sound radioPoli on Camara"));
		Assert.Equal(0.1f, Time.timeScale);
		Assert.False(Get<Camera>("GuiCamera").enabled);
		Assert.False(Get<Camera>("Retrovisor").enabled);
		Assert.Contains("sound radioPoli on Camara", printed);
		Assert.Contains("sound noGas on Player", printed);
		Do("wait 0.1");
		int seconds = (int)caught;
		// Minutes are printed with a leading 0 and seconds with two digits, so 75 s gives "01:15
		// min". Whole seconds count as points.
		Assert.Equal($"0{seconds / 60}:{seconds % 60:00} min", Get<GUIText>("Timer").text);
		Assert.Equal(seconds + " POINTS", Get<GUIText>("Points").text);
		Assert.True(RunUntil(() => Engine.scene == 1, 10));
		// The car upgrade stored during the game is reset to 0 by the time the menu is back.
		Assert.Equal(0, PlayerPrefs.GetInt("car"));
	}

	[Theory]
	[InlineData(5.5f, "00:05 min", "5 POINTS")]
	[InlineData(75.5f, "01:15 min", "75 POINTS")]
	public void TheTimerPadsSecondsAndCountsWholeSecondsAsPoints(float seconds, string time, string points)
	{
		Play();
		Get<TranslatePolice>("Police").enabled = false;
		Assert.True(RunUntil(() => Time.timeSinceLevelLoad >= seconds, 100));
		Host.Find("Timer").SendMessage("GameOver");
		Assert.Equal(time, Get<GUIText>("Timer").text);
		Assert.Equal(points, Get<GUIText>("Points").text);
	}
}
