// The host's part of Unity's scene files: scenes 0 (loading), 1 (menu) and 2 (game) built from the
// scripts of src/, with public fields set as an inspector would. Art is a blank placeholder: clips are
// names, textures are sizes. Prefabs are inactive objects that the scripts copy.
using UnityEngine;

/// <summary>
/// Each builder only creates objects and sets fields. Engine.Load runs it with building set, so no
/// Awake runs until the whole scene exists; then every active script is awoken.
/// </summary>
public static class Scenes
{
	public static void Loading()
	{
		Texture(Make("Background"), 100, 100).gameObject.AddComponent<GUITextureManager>();
		Button(Make("Logo"), 256, 128, 3);
		var text = Make("LoadingText");
		text.AddComponent<GUIText>();
		var language = text.AddComponent<LanguajeControl>();
		language.SpainText = "Cargando...";
		language.EnglishText = "Loading...";
		Make("LoadingControl").AddComponent<LoadingControl>().timeLoading = 3;
	}

	public static void Menu()
	{
		var camera = Make("MainCamera", tag: "MainCamera");
		Sound(camera, "menuMusic");
		var control = Make("MenuControl").AddComponent<MenuControl>();
		control.cam = camera.AddComponent<Camera>();
		control.touchSound = new AudioClip("touch");
		control.GUITextureLoading = Texture(Make("LoadingImage"), 100, 100);
		control.GUITextureLoading.gameObject.AddComponent<GUITextureManager>();
		// Clicking Play's texture makes the engine send OnMouseDown to it; its OnMouseEvents then
		// sends OnButton, with itself and id "play", to the MenuControl's object.
		Events(Button(Make("Play"), 200, 80, 3).gameObject, "play", control.gameObject);
		Button(Make("Exit"), 100, 50, 7).exit = true;
		var moreGames = Make("MoreGames");
		Button(moreGames, 160, 60, 0);
		moreGames.AddComponent<MoreGames>();
		Events(moreGames, "moregames", moreGames);
		for (int i = 0; i < 2; i++)
			Make("MenuCar" + i, x: i * 4 - 2, z: 100 * i).AddComponent<TranslateCarMenu>().speed = -10 - 5 * i;
	}

	public static void Game()
	{
		RenderSettings.fogDensity = 0.005f;
		var road = new GameObject[2];
		// All three roads share this one array, so entries filled after each Road call are seen by
		// every road; road[1] is still null while road[0] is made.
		road[0] = Road("Autovia", road, false);
		road[1] = Road("AutoviaTunel", road, true);
		// Both are deactivated as prefabs for the scripts to copy; the engine's clone makes each
		// copy active. The third, active Autovia is the road in play.
		road[0].SetActive(false);
		road[1].SetActive(false);
		Road("Autovia", road, false);

		// The bottom of its 1.5-high box is at 0.75 - 0.75 = 0, level with the floor's top at -0.5
		// + 0.5 = 0, so Move finds it resting on the road.
		var player = Make("Player", y: 0.75f, tag: "Player");
		player.AddComponent<CharacterController>().size = new Vector3(2, 1.5f, 4);
		Sound(player, "engine");
		// Wheel i sits at x -1 for even i and 1 for odd i, at z -1.5 for i < 2 and 1.5 otherwise,
		// 0.4 below the player.
		for (int i = 0; i < 4; i++) Make("Rueda" + i, player.transform, i % 2 * 2 - 1, -0.4f, i / 2 * 3 - 1.5f).AddComponent<Rotate>();
		var drive = player.AddComponent<Player>();
		drive.IzqXPos = Make("IzqXPos", x: -6).transform;
		drive.DchXPos = Make("DchXPos", x: 6).transform;
		drive.guardaRailSoundGO = Sound(Make("GuardaRailSound"), "scrape").gameObject;
		drive.guardaRailParticlesIZQ = Sparks("ChispasIZQ");
		drive.guardaRailParticlesDCH = Sparks("ChispasDCH");
		drive.guardaRailParticlesIZQ2 = Sparks("ChispasIZQ2");
		drive.guardaRailParticlesDCH2 = Sparks("ChispasDCH2");
		drive.frenoGUI = Texture(Make("FrenoGUI"), 64, 64);
		player.AddComponent<EngineSound>().FrenoSound = Sound(Make("FrenoSound"), "screech").gameObject;

		// Rotated to face -z. Its trigger box matches a car's, and triggers are reported only to
		// character controllers, here the player's.
		var police = Make("Police", z: 300, tag: "police");
		police.transform.localRotation = Quaternion.Euler(0, 180, 0);
		Trigger(police, 2, 1.5f, 4);
		Make("PoliceLight", police.transform, y: 1.5f).AddComponent<RotatePoliceLight>();
		var chase = police.AddComponent<TranslatePolice>();
		chase.speed = 10;
		chase.distanceMAX = 250;
		chase.bulletSoundGO = Sound(Make("BulletSound")).gameObject;
		chase.bulletStartSound = new AudioClip("bulletStart");
		chase.bulletEndSound = new AudioClip("bulletEnd");
		chase.dolorSound = new AudioClip("dolor");
		chase.blurGO = Texture(Make("Blur"), 100, 100).gameObject;

		// One object carries both the rain particles and the rain sound; RainManager and
		// OnCollision are both given this same object.
		var rain = Make("FX_Rain");
		rain.AddComponent<ParticleEmitter>();
		Sound(rain, "rain");
		var weather = Make("RainManager");
		Sound(weather);
		var storms = weather.AddComponent<RainManager>();
		storms.nextRainMIN = 20;
		storms.nextRainMAX = 30;
		storms.rainMIN = 15;
		storms.rainMAX = 25;
		storms.thunderTime = 1;
		storms.volumenRainSound = 0.6f;
		storms.thunderSound = new AudioClip("thunder");
		storms.thunderLight = Make("ThunderLight");
		storms.thunderLight.AddComponent<Light>();
		storms.FX_Rain = rain;
		storms.fogMAX = 0.03f;
		storms.timeChangeFog = 0.5f;

		var traffic = Make("TrafficManager").AddComponent<TrafficManager>();
		traffic.time = 4;
		traffic.nitroTimeMIN = 8;
		traffic.nitroTimeMAX = 12;
		// Lanes are x -4, 0 and 4; the four waves hold 2, 2, 2 and 1 cars.
		traffic.Tandas = new[] { Wave(-4f, 0f), Wave(0f, 4f), Wave(-4f, 4f), Wave(4f) };
		traffic.Nitros = new[] { Nitro(-4), Nitro(0), Nitro(4) };

		// Tagged MainCamera, but Camera.main returns it only once its Camera is added further down
		// this builder.
		var camera = Make("Camara", y: 3, z: 8, tag: "MainCamera");
		Sound(camera, "music");
		var bar = Make("NitroBar", x: -2, y: 5);
		bar.AddComponent<NitroManager>().collectBidonSound = new AudioClip("bidon");
		// PuntaBarra is a child of the bar at local x 4, so it sits at world x 2, y 5.
		Make("NitroIcon", y: 5).AddComponent<FollowBar>().PuntaBarra = Make("PuntaBarra", bar.transform, x: 4).transform;
		var wheel = Make("Volante");
		wheel.AddComponent<Animation>();
		wheel.AddComponent<Volante>();
		var dial = Make("Velocimetro");
		dial.transform.localRotation = Quaternion.Euler(0, 250, 0);
		Make("Aguja", dial.transform).AddComponent<Velocimeter>();
		Texture(Make("Pausa"), 64, 64).gameObject.AddComponent<AspectRatio>().posicion = 0;
		var timer = Make("Timer");
		timer.AddComponent<GUIText>();
		var points = Make("Points");
		points.AddComponent<GUIText>();
		timer.AddComponent<Timer>().Points = points;
		var gameOver = Make("GameOver");
		Texture(gameOver, 100, 100).gameObject.AddComponent<AspectRatio>().posicion = 3;
		// Retry is a child of GameOver, so while GameOver is inactive Retry takes no clicks and
		// runs no script.
		Button(Make("Retry", gameOver.transform), 200, 80, 6).play = true;

		// Added last on the player, so each frame the engine calls its Start and Update after
		// those of Player and EngineSound.
		var collision = player.AddComponent<OnCollision>();
		collision.FX_Rain = rain;
		collision.crash1 = new AudioClip("crash1");
		collision.crash2 = new AudioClip("crash2");
		collision.heySound = new AudioClip("hey");
		collision.crazySound = new AudioClip("crazy");
		collision.watchOutSound = new AudioClip("watchOut");
		collision.crashSoundGO = Sound(Make("CrashSound")).gameObject;
		collision.crashSound2GO = Sound(Make("CrashSound2")).gameObject;
		// The bar's GameObject, not its NitroManager component.
		collision.nitroManager = bar;
		collision.policeGO = police;
		collision.GameOverGO = gameOver;
		// Neither this camera nor the Retrovisor camera is tagged, so Camera.main can never return
		// them.
		collision.GuiCamera = Make("GuiCamera").AddComponent<Camera>();
		collision.Camara = camera.AddComponent<Camera>();
		collision.retrovisorCamera = Make("Retrovisor").AddComponent<Camera>();
		collision.radioPoli = new AudioClip("radioPoli");
		collision.noGasSound = new AudioClip("noGas");
		collision.TimerGO = timer;
	}

	// A road piece, 950 long: its floor, a "destroy" trigger just past its front end, a spinning
	// prop, and a tunnel on some.
	static GameObject Road(string name, GameObject[] next, bool tunnel)
	{
		var road = Make(name);
		road.AddComponent<TranslateA>().autovias = next;
		var floor = Make("Suelo", road.transform, y: -0.5f);
		// The floor spans z -475 to 475 and x -10 to 10, with its top at y 0.
		floor.AddComponent<BoxCollider>().size = new Vector3(20, 1, 950);
		floor.AddComponent<Renderer>();
		floor.AddComponent<UVScroll>();
		// Spans z -505 to -495, 25 past the floor's end at -475, and is 40 wide, twice the floor.
		Trigger(Make("Destroy", road.transform, z: -500, tag: "destroy"), 40, 10, 10);
		Make("Molino", road.transform, x: 12, z: 200).AddComponent<Rotate>().wheel = false;
		// Centred at z -200 with length 300, so it covers z -350 to -50 of the piece.
		if (tunnel) Trigger(Make("Tunel", road.transform, z: -200, tag: "tunel"), 20, 10, 300);
		return road;
	}

	/// <summary>
	/// A car in lane x sits at z = 5x within the wave and gets speed 8 + x/2: lane -4 gives z -20
	/// and speed 6, lane 0 gives 0 and 8, lane 4 gives 20 and 10.
	/// </summary>
	static GameObject Wave(params float[] lanes)
	{
		var wave = Make("Tanda", z: -400);
		// The wave is made inactive before its cars are added, so none of their scripts is awoken
		// here; they wake in the active copies.
		wave.SetActive(false);
		wave.AddComponent<ChildCount>();
		foreach (var x in lanes)
		{
			var car = Make("Car", wave.transform, x, 0.75f, x * 5, "car");
			car.transform.localRotation = Quaternion.Euler(0, 180, 0);
			Trigger(car, 2, 1.5f, 4);
			var move = car.AddComponent<TranslateCar>();
			move.speed = 8 + x / 2;
			move.luz1 = Make("Luz1", move.transform, -0.8f, 0.5f, 2);
			move.luz1.AddComponent<Light>();
			move.luz2 = Make("Luz2", move.transform, 0.8f, 0.5f, 2);
			move.luz2.AddComponent<Light>();
		}
		return wave;
	}

	static GameObject Nitro(float x)
	{
		// Same height as the cars, 0.75, and kept inactive as a prefab; Status counts its active
		// copies by the nitro tag.
		var nitro = Make("Nitro", x: x, y: 0.75f, z: -400, tag: "nitro");
		nitro.SetActive(false);
		nitro.transform.localRotation = Quaternion.Euler(90, 0, 0);
		Trigger(nitro, 1.5f, 1.5f, 1.5f);
		nitro.AddComponent<TranslateNitro>();
		return nitro;
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		// The parent is set before localPosition, so the coordinates given are relative to the
		// parent when there is one.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static AudioSource Sound(GameObject go, string clip = null)
	{
		var source = go.AddComponent<AudioSource>();
		source.clip = clip == null ? null : new AudioClip(clip);
		return source;
	}

	static GameObject Sparks(string name)
	{
		var sparks = Make(name);
		sparks.AddComponent<ParticleEmitter>();
		return sparks;
	}

	static GUITexture Texture(GameObject go, float width, float height)
	{
		var texture = go.AddComponent<GUITexture>();
		// The inset starts at the screen's bottom-left corner, where Input's coordinates start,
		// and HitTest tests only this rectangle.
		texture.pixelInset = new Rect(0, 0, width, height);
		return texture;
	}

	static void Trigger(GameObject go, float width, float height, float length)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, length);
		// The engine reports triggers only against character controllers; a solid, non-trigger box
		// is what CharacterController.Move lands on.
		box.isTrigger = true;
	}

	static AspectRatioMenu Button(GameObject go, float width, float height, int posicion)
	{
		Texture(go, width, height);
		var layout = go.AddComponent<AspectRatioMenu>();
		layout.posicion = posicion;
		layout.borde = 10;
		return layout;
	}

	static void Events(GameObject go, string id, GameObject target)
	{
		var events = go.AddComponent<OnMouseEvents>();
		events.id = id;
		events.target = target;
	}
}
