/*
 * Most tests wait 4 seconds for the loading scene 0 to give way to the menu, scene 1, then tap on
 * the default 800 by 480 screen or send messages by hand. The layout theory instead builds a scene
 * 9 in code with one 100 by 50 texture and checks where a single frame of AspectRatio or
 * AspectRatioMenu places it. Results are read from the printed lines for ads, Chartboost calls and
 * sounds.
 */
using UnityEngine;
using Xunit;

// The loading screen, the menu, More Games, the layout, the touch buttons and the menu traffic.
public class MenuTests : GameTest
{
	[Fact]
	public void TheLoadingBackgroundFillsTheScreenAndTheTextGoesAfterTenSeconds()
	{
		// A 1024 by 600 screen and a 20 second load keep the scene from changing before the text's
		// ten seconds run out.
		Restart(1024, 600);
		Get<LoadingControl>("LoadingControl").timeLoading = 20;
		Do("wait 9.9");
		Assert.Equal("(x:0, y:0, width:1024, height:600)", Get<GUITexture>("Background").pixelInset.ToString());
		Assert.NotNull(Host.Find("LoadingText"));
		Do("wait 0.2");
		// The loading text is still there at 9.9 s and gone by 10.1 s.
		Assert.Null(Host.Find("LoadingText"));
	}

	[Theory]
	[InlineData(SystemLanguage.Spanish, "Cargando...")]
	[InlineData(SystemLanguage.English, "Loading...")]
	[InlineData(SystemLanguage.French, "Loading...")]
	public void TheLoadingTextIsSpanishOnlyOnASpanishSystem(SystemLanguage language, string text)
	{
		Application.systemLanguage = language;
		// The scene built by the constructor used English, so it is rebuilt after the language is
		// changed.
		Restart();
		Do("wait 0.1");
		Assert.Equal(text, Get<GUIText>("LoadingText").text);
	}

	[Fact]
	public void TheMenuAsksForAdsKeepsTimeAtOneAndEscapeQuits()
	{
		Do("wait 4");
		Assert.Contains("InterstitialControl: ShowDoubleAd", printed);
		Assert.Contains("AdBuddiz: ShowAd", printed);
		Assert.True(Host.Find("MoreGames").activeSelf);
		Time.timeScale = 0.1f;
		Do("wait 0.1");
		// The menu puts the time scale back to 1 within 0.1 s.
		Assert.Equal(1, Time.timeScale);
		Do("key Escape");
		Assert.True(Engine.quit);
		Assert.Contains("Application.Quit", printed);
	}

	[Fact]
	public void AButtonOtherThanPlayDoesNothingInTheMenu()
	{
		Do("wait 4");
		// A button other than play is sent directly: the scene stays 1, the loading image stays
		// hidden and no touch sound plays.
		Host.Find("MenuControl").SendMessage("OnButton", Get<OnMouseEvents>("MoreGames"));
		Do("wait 3");
		Assert.Equal(1, Engine.scene);
		Assert.False(Get<GUITexture>("LoadingImage").enabled);
		Assert.DoesNotContain("sound touch at (0.00, 0.00, 0.00)", printed);
	}

	[Fact]
	public void MoreGamesCachesRetriesAndShowsItsPageFromOneInstance()
	{
		const string cache = "Chartboost: cacheMoreApps";
		Do("wait 4");
		Assert.Equal(1, Count(cache));
		Do("wait 3.9");
		// The first cache call happens on reaching the menu, and a retry follows about 8 seconds
		// later (not yet at 7.9 s, done by 8.1 s).
		Assert.Equal(1, Count(cache));
		Do("wait 0.2");
		Assert.Equal(2, Count(cache));
		// Tapping More Games shows its page, and the next cache call comes about one second later,
		// between 0.9 and 1.1 s.
		Do("tap 400 440");
		Assert.Contains("Chartboost: showMoreApps", printed);
		Do("wait 0.9");
		Assert.Equal(2, Count(cache));
		Do("wait 0.2");
		Assert.Equal(3, Count(cache));

		var kept = MoreGames.instance;
		Application.LoadLevel(1);
		Do("wait 0.1");
		// Reloading the menu keeps the one instance that persists and drops the new copy.
		Assert.Single(Engine.Objects, go => go.name == "MoreGames");
		Assert.Same(kept.gameObject, Host.Find("MoreGames"));

		Object.Destroy(kept.gameObject);
		Do("wait 0.1");
		kept.enabled = false;
		ChartboostAndroid.cacheMoreApps();
		Do("wait 0.1");
		// After the kept object is destroyed, a cache callback no longer turns its disabled script
		// back on.
		Assert.False(kept.enabled);
	}

	[Theory]
	[InlineData(false, 0, 690, 420, 100, 50)]
	[InlineData(false, 1, 690, 360, 100, 50)]
	[InlineData(false, 2, 690, 10, 100, 50)]
	[InlineData(false, 3, 0, 0, 800, 480)]
	[InlineData(false, 4, 10, 215, 100, 50)]
	[InlineData(false, 5, 350, 290, 100, 50)]
	[InlineData(false, 6, 350, 10, 100, 50)]
	[InlineData(false, 7, 10, 10, 100, 50)]
	[InlineData(false, 8, 690, 240, 100, 50)]
	[InlineData(false, 9, 690, 0, 100, 50)]
	[InlineData(true, 0, 350, 420, 100, 50)]
	[InlineData(true, 1, 690, 360, 100, 50)]
	[InlineData(true, 2, 690, 10, 100, 50)]
	[InlineData(true, 3, 350, 215, 100, 50)]
	[InlineData(true, 4, 10, 215, 100, 50)]
	[InlineData(true, 5, 350, 290, 100, 50)]
	[InlineData(true, 6, 350, 10, 100, 50)]
	[InlineData(true, 7, 10, 10, 100, 50)]
	[InlineData(true, 8, 690, 240, 100, 50)]
	[InlineData(true, 9, 690, 0, 100, 50)]
	public void TexturesArePlacedByPosicionAndBorde(bool menu, int posicion, float x, float y, float width, float height)
	{
		// On 800 by 480 with a border of 10, position 0 gives x 690 (800 - 100 - 10) and y 420
		// (480 - 50 - 10). Position 3 fills the screen for AspectRatio, but the menu version
		// centers it at (800 - 100) / 2 = 350 and (480 - 50) / 2 = 215.
		Engine.Scenes[9] = () =>
		{
			var go = new GameObject("Texture");
			go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
			if (menu)
			{
				var layout = go.AddComponent<AspectRatioMenu>();
				layout.posicion = posicion;
				layout.borde = 10;
			}
			else
			{
				var layout = go.AddComponent<AspectRatio>();
				layout.posicion = posicion;
				layout.borde = 10;
			}
		};
		Engine.Start(9);
		Engine.Frame();
		Assert.Equal(new Rect(x, y, width, height).ToString(), Get<GUITexture>("Texture").pixelInset.ToString());
		// Only position 9 logs the error for an invalid value.
		Assert.Equal(posicion == 9 ? 1 : 0, Count("Debug.Log: Valor incorrecto para POSICION"));
	}

	[Fact]
	public void OneFingerOnExitQuitsButTwoFingersOrAMissDoNothing()
	{
		// The first tap, at 700 300, hits nothing. Then two fingers touching down together on the
		// exit button must not quit.
		Do("wait 4", "tap 700 300");
		Input.touches.Add(new Touch { position = new Vector2(50, 30), phase = TouchPhase.Began });
		Input.touches.Add(new Touch { position = new Vector2(60, 30), phase = TouchPhase.Began });
		Engine.Frame();
		Input.touches.Clear();
		Assert.False(Engine.quit);
		Do("tap 50 30");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheGameOverButtonStopsTheMusicAndLoadsTheLoadingScreen()
	{
		Play();
		// The game-over panel is turned on by hand, and its button at 400 50 stops the music and
		// returns to the loading scene 0.
		Host.Find("GameOver").SetActive(true);
		Do("wait 0.1", "tap 400 50");
		Assert.Contains("stop music on Camara", printed);
		Assert.Equal(0, Engine.scene);
	}

	[Fact]
	public void MenuCarsJumpBackToTheirStartPastMinus300()
	{
		Do("wait 4");
		var car = Host.Find("MenuCar0").transform;
		Assert.True(RunUntil(() => car.position.z < -290, 12));
		Do("wait 1");
		// Once a menu car passes about -290, within a second it is back between -40 and 0.
		Assert.InRange(car.position.z, -40, 0);
	}
}
