/*
 * Each test reaches the game scene through Play, then moves time on with host commands such as
 * wait, hold, steer and tilt, or with Engine.Frame and RunUntil. It then reads the scripts'
 * statics (TranslateA.speed, TranslatePolice.distance, RainManager.rainFog, Time.timeScale) and
 * the printed sound lines. Forward speed is negative, so braking, a rail or a crash shows up as
 * the speed rising toward zero. Several tests send script messages themselves with SendMessage
 * instead of waiting for collisions to cause them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Driving, traffic and nitro, collisions, the police chase and the weather.
public class GameTests : GameTest
{
	/// <summary>
	/// Evaluated on every use rather than cached, so it always finds the Player of whichever scene
	/// is current, including after a Restart.
	/// </summary>
	static Transform Player => Host.Find("Player").transform;

	[Fact]
	public void TheRoadBuildsSpeedSpawnsItsNextPieceAndDropsThePassedOne()
	{
		Play();
		// Lifts the car to y 3 so the last assert can show that its height is brought back to
		// 0.75.
		Player.position = new Vector3(0, 3, 0);
		Do("wait 10");
		// After ten seconds of plain driving the speed settles near -50.
		Assert.InRange(TranslateA.speed, -51, -49);
		Do("wait 5");
		// By 15 seconds the starting road piece is no longer active, and a cloned piece carrying
		// TranslateA has been spawned in its place.
		Assert.DoesNotContain(Engine.Objects, go => go.name == "Autovia" && go.activeSelf);
		Assert.Contains(Engine.Objects, go => go.name.EndsWith("(Clone)") && go.GetComponent<TranslateA>() != null);
		Assert.Equal(0.75f, Player.position.y, 3);
	}

	[Fact]
	public void TheCarAndBrakeUpgradesChangeAccelerationAndBraking()
	{
		Play();
		Do("wait 5");
		float plain = TranslateA.speed;
		Do("hold 1");
		// The brake raises a negative speed, so this difference is what one second of plain
		// braking sheds.
		float plainShed = TranslateA.speed - plain;
		Restart();
		Play("pref car 4");
		Do("wait 5");
		// Car level 4 reaches three times the plain speed in the same five seconds, within one
		// unit: a plain -10 expects -31 to -29.
		Assert.InRange(TranslateA.speed, plain * 3 - 1, plain * 3 + 1);
		Restart();
		Play("pref freno 4");
		Do("wait 5");
		float before = TranslateA.speed;
		Do("hold 1");
		// Brake level 4 must shed more than seven units beyond what the plain brake shed in the
		// same second.
		Assert.True(TranslateA.speed - before > plainShed + 7);
	}

	[Fact]
	public void OnePressBrakesAtMost50()
	{
		Play();
		// Removing the traffic manager and every car keeps a crash from changing the speed while
		// the brake is held.
		Object.Destroy(Host.Find("TrafficManager"));
		Engine.Objects.Where(go => go.tag == "car").ToList().ForEach(car => Object.Destroy(car));
		Do("wait 15");
		float start = TranslateA.speed;
		Input.mouseHeld = true;
		float fastest = start;
		// Over 400 held frames, the highest speed may exceed the starting speed by only 49 to 51,
		// which caps one press at about 50.
		for (int i = 0; i < 400; i++)
		{
			Engine.Frame();
			fastest = System.Math.Max(fastest, TranslateA.speed);
		}
		Assert.InRange(fastest - start, 49, 51);
		// Releasing for a single frame and holding again counts as a new press, which sheds more
		// than 9 again within a second.
		Input.mouseHeld = false;
		Engine.Frame();
		float released = TranslateA.speed;
		Input.mouseHeld = true;
		Do("wait 1");
		Assert.True(TranslateA.speed > released + 9);
	}

	[Theory]
	[InlineData(false, "steer -1 0.2")]
	[InlineData(true, "tilt -1 0.2")]
	public void TheCarSteersByKeyboardOrByTiltAsSet(bool tilt, string command)
	{
		Play();
		Do("wait 10");
		Get<Player>("Player").ControlMovil = tilt;
		// The control that is not selected is tried first and must leave the car at x 0.
		Do(tilt ? "steer -1 0.2" : "tilt -1 0.2");
		Assert.Equal(0, Player.position.x);
		Do(command);
		// An input of -1 for 0.2 s moves the car to positive x, about 3.
		Assert.InRange(Player.position.x, 2.5f, 3.5f);
	}

	[Theory]
	[InlineData("steer 1 1.5", -6, "ChispasDCH", "ChispasIZQ")]
	[InlineData("steer -1 1.5", 6, "ChispasIZQ", "ChispasDCH")]
	public void ARailStopsTheCarWithSparksOnOneSideScrapeAndBraking(string command, float x, string sparks, string none)
	{
		Play();
		Do("wait 10");
		float before = TranslateA.speed;
		Do(command);
		Assert.Equal(x, Player.position.x);
		Assert.True(Get<ParticleEmitter>(sparks).emit);
		Assert.False(Get<ParticleEmitter>(none).emit);
		Assert.Equal(1, Get<AudioSource>("GuardaRailSound").volume);
		// A rise of more than 5 in this negative speed means the rail braked the car.
		Assert.True(TranslateA.speed > before + 5);
	}

	[Fact]
	public void TheDashboardFollowsSpeedAndInput()
	{
		Play();
		Do("wait 10");
		// At about -50 the dial's y angle reads about 170.
		Assert.InRange(Host.Find("Velocimetro").transform.localEulerAngles.y, 169, 171);
		// Engine pitch is 1 plus a twentieth of the speed's size, so a speed of -50 gives a pitch
		// of 3.5.
		Assert.Equal(1 + -TranslateA.speed / 20, Get<AudioSource>("Player").pitch, 3);
		Assert.NotEqual(0, Host.Find("Rueda0").transform.localEulerAngles.x);
		// The ground texture's offset scrolls 0.1 per second of game time.
		Assert.Equal(Time.time * 0.1f, Get<Renderer>("Suelo").material.offsets["_MainTex"].y, 3);
		Assert.Equal("center", Get<Animation>("Volante").playing);
		Assert.Equal(0.5f, Get<Animation>("Volante")["left"].speed);
		Do("steer 1 0.1");
		Assert.Equal("right", Get<Animation>("Volante").playing);
		// A held touch plays the brake sound and moves the 64 by 64 brake icon to the touch
		// position.
		Input.touches.Add(new Touch { position = new Vector2(123, 45), phase = TouchPhase.Stationary });
		Input.mouseHeld = true;
		Engine.Frame();
		Assert.Equal(1, Get<AudioSource>("FrenoSound").volume);
		Assert.Equal("(x:123, y:45, width:64, height:64)", Get<GUITexture>("FrenoGUI").pixelInset.ToString());
		Input.touches.Clear();
		Input.mouseHeld = false;
		Engine.Frame();
		// Once there is no touch and no hold, the brake icon is hidden again.
		Assert.False(Get<GUITexture>("FrenoGUI").enabled);
	}

	[Fact]
	public void TrafficAndNitrosSpawnAndReachThePlayer()
	{
		Play();
		Do("wait 0.1");
		// Within 0.1 s there is traffic and exactly one nitro.
		Assert.True(Host.Count("car") > 0);
		Assert.Equal(1, Host.Count("nitro"));
		// Waits up to 60 s for the first crash sound, which shows that traffic reached the player.
		Assert.True(RunUntil(() => printed.Any(line => line.StartsWith("sound crash")), 60));
		Do("wait 10");
		// Ten seconds later no car is more than 2 beyond z 25, and no active nitro is beyond z 2.
		Assert.All(Engine.Objects.Where(go => go.tag == "car"), car => Assert.True(car.transform.position.z <= 25 + 2));
		Assert.All(Engine.Objects.Where(go => go.tag == "nitro" && go.activeSelf), nitro => Assert.True(nitro.transform.position.z <= 2));
	}

	[Fact]
	public void ACrashSlowsTheCarAndLightsTheOtherForHalfASecond()
	{
		Play();
		Assert.True(RunUntil(() => printed.Any(line => line.StartsWith("sound crash")), 60));
		// Right after a crash the speed lies between -0.5 and 0, so the car has almost stopped.
		Assert.InRange(TranslateA.speed, -0.5f, 0);
		// Exactly one of the three voice lines plays for the crash.
		Assert.Single(printed, line => line.StartsWith("sound hey") || line.StartsWith("sound crazy") || line.StartsWith("sound watchOut"));
		// Only the car that was hit has its light on.
		var lit = Engine.Objects.Where(go => go.name == "Luz1" && go.GetComponent<Light>().enabled && go.activeInHierarchy).ToList();
		Assert.Single(lit);
		// The light is still on at 0.45 s and off by 0.55 s, so it stays lit for about half a
		// second.
		Do("wait 0.45");
		Assert.True(lit[0].GetComponent<Light>().enabled);
		Do("wait 0.1");
		Assert.False(lit[0].GetComponent<Light>().enabled);
	}

	[Fact]
	public void ANitroSlowsTimeOnceAtATime()
	{
		Play();
		// A nitro shows as the time scale dropping to 0.3.
		Assert.True(RunUntil(() => Time.timeScale == 0.3f, 60));
		Assert.True(Host.Find("Blur").activeSelf);
		// A second slow-motion message sent during the effect must not extend it. Time still
		// returns to 1 between 3 and 3.5 s, and the start and end sounds each play once.
		Host.Find("Police").SendMessage("TiempoBala");
		Do("wait 3");
		Assert.Equal(0.3f, Time.timeScale);
		Do("wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Host.Find("Blur").activeSelf);
		Assert.Equal(1, Count("sound bulletStart on BulletSound"));
		Assert.Equal(1, Count("sound bulletEnd on BulletSound"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheTunnelStopsTheRainOnlyWhileItRains(bool raining)
	{
		Play();
		var rain = Host.Find("FX_Rain");
		// Rain is forced on at volume 0.6 so the tunnel's effect can be seen for both values of
		// rainFog.
		rain.GetComponent<ParticleEmitter>().emit = true;
		rain.GetComponent<AudioSource>().volume = 0.6f;
		RainManager.rainFog = raining;
		var tunnel = Get<Collider>("Tunel");
		// The trigger messages are sent directly with the tunnel's collider rather than by moving
		// the car.
		Host.Find("Player").SendMessage("OnTriggerStay", tunnel);
		Assert.Equal(!raining, rain.GetComponent<ParticleEmitter>().emit);
		Assert.Equal(raining ? 0 : 0.6f, rain.GetComponent<AudioSource>().volume);
		Host.Find("Player").SendMessage("OnTriggerExit", tunnel);
		Assert.True(rain.GetComponent<ParticleEmitter>().emit);
		// On exit the rain resumes, at volume 0.2 during a storm or unchanged at 0.6 otherwise.
		Assert.Equal(raining ? 0.2f : 0.6f, rain.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ThePoliceCloseInFasterWhenFarAndDriveTheBar()
	{
		Play();
		float start = TranslatePolice.distance;
		Do("wait 0.5");
		// While the police are far, they gain more than 35 in half a second. Once near, they gain
		// only 5 to 15 per half second.
		Assert.True(start - TranslatePolice.distance > 35);
		Do("wait 1");
		float near = TranslatePolice.distance;
		Do("wait 0.5");
		Assert.InRange(near - TranslatePolice.distance, 5, 15);
		// The static distance is at most one unit larger than the real gap between the two cars.
		Assert.InRange(Vector3.Distance(Player.position, Host.Find("Police").transform.position) - TranslatePolice.distance, -1, 0);
		// The bar's width is distance over 400, and the icon moves from x -2 to 2 with it. A
		// distance of 200 gives a width of 0.5 and an icon x of 0.
		Assert.Equal(TranslatePolice.distance / 400, Host.Find("NitroBar").transform.localScale.x, 3);
		Assert.Equal(-2 + 4 * TranslatePolice.distance / 400, Host.Find("NitroIcon").transform.position.x, 2);
		Assert.NotEqual(180, Host.Find("PoliceLight").transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void AStormThundersRainsThickensTheFogAndEasesBack()
	{
		Play();
		// Disabling the chase keeps a catch from ending the game during the long waits.
		Get<TranslatePolice>("Police").enabled = false;
		Assert.True(RunUntil(() => RainManager.rainFog, 40));
		Assert.Contains("sound thunder on RainManager", printed);
		Assert.True(Get<Light>("ThunderLight").enabled);
		Do("wait 1.1");
		Assert.False(Get<Light>("ThunderLight").enabled);
		Assert.True(Get<ParticleEmitter>("FX_Rain").emit);
		// A storm brings a thunder sound, a light that is off again within 1.1 s, rain, and fog
		// density above 0.01.
		Assert.True(RenderSettings.fogDensity > 0.01f);
		Assert.True(RunUntil(() => !RainManager.rainFog, 40));
		float storm = RenderSettings.fogDensity;
		// The fog is thickest, above 0.029, when the storm ends, and the rain stops.
		Assert.True(storm > 0.029f);
		Assert.False(Get<ParticleEmitter>("FX_Rain").emit);
		Do("wait 1");
		// The fog then thins over time: below 90 percent of its peak after one second, and back to
		// about 0.005 after 16 seconds.
		Assert.InRange(RenderSettings.fogDensity, 0.015f, storm * 0.9f);
		Do("wait 15");
		Assert.InRange(RenderSettings.fogDensity, 0.005f, 0.0051f);
	}

	[Fact]
	public void AGameLeftMidStormStartsTheNextOneClearAndAtRest()
	{
		Play();
		Get<TranslatePolice>("Police").enabled = false;
		Assert.True(RunUntil(() => RainManager.rainFog, 40));
		Assert.True(TranslateA.speed < -1);
		// GameOver is sent by hand in the middle of a storm and leads to the menu, scene 1, within
		// a second.
		Host.Find("Timer").SendMessage("GameOver");
		Do("wait 1");
		Assert.Equal(1, Engine.scene);
		// Playing again, the next game starts without rain, with the base fog, and at about -25
		// after five seconds, like a start from rest.
		Do("tap 400 240", "wait 2.1", "wait 5");
		Assert.False(RainManager.rainFog);
		Assert.InRange(RenderSettings.fogDensity, 0.005f, 0.0051f);
		Assert.InRange(TranslateA.speed, -26, -24);
	}
}
