// The example host: does Unity's part for the scripts of src/. It registers the scene builders, starts
// scene 0 at the screen size given (default 800 480) and runs frames for the commands typed on
// standard input, one a line, printing a status line after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Printed instead of a status line whenever Command returns false: an unknown first word, a
	/// wrong word count, or a key name that KeyCode lacks.
	/// </summary>
	const string Usage = "commands: wait S | tap X Y | hold S | steer A S | tilt A S | key Escape | pref NAME VALUE | show NAME";

	public static void Main(string[] args)
	{
		// The size is used only when both numbers are given; a lone argument is ignored and the
		// screen stays 800 by 480.
		Start(args.Length > 1 ? int.Parse(args[0]) : 800, args.Length > 1 ? int.Parse(args[1]) : 480);
		string line;
		// Reading stops at end of input or once Application.Quit has set Engine.quit; blank lines
		// run no frame and print nothing.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			if (line.Trim() != "") Engine.Print(Command(line) ? Status() : Usage);
	}

	/// <summary>
	/// Screen and the builders are set first because Engine.Start builds scene 0 at once, after
	/// resetting time, input, preferences and the random seed.
	/// </summary>
	public static void Start(int width = 800, int height = 480)
	{
		Screen.width = width;
		Screen.height = height;
		Engine.Scenes[0] = Scenes.Loading;
		Engine.Scenes[1] = Scenes.Menu;
		Engine.Scenes[2] = Scenes.Game;
		Engine.Start(0);
	}

	public static bool Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words.Length > 0 ? words[0] : "")
		{
			case "wait" when words.Length == 2: Run(Number(1)); break;
			case "tap" when words.Length == 3: Press(Number(1), Number(2), 0); break;
			case "hold" when words.Length == 2: Press(Screen.width / 2, Screen.height / 2, Number(1)); break;
			case "steer" when words.Length == 3:
				Input.horizontal = Number(1);
				Run(Number(2));
				Input.horizontal = 0;
				break;
			case "tilt" when words.Length == 3:
				Input.acceleration = new Vector3(Number(1), 0, 0);
				Run(Number(2));
				Input.acceleration = Vector3.zero;
				break;
			case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
				Input.keysDown.Add(key);
				// One frame is enough: the engine clears keysDown at the end of each frame, so the
				// key reads as down exactly once.
				Run(Engine.step);
				break;
			case "pref" when words.Length == 3: PlayerPrefs.SetInt(words[1], (int)Number(2)); break;
			case "show" when words.Length == 2: Engine.Print(Show(Find(words[1]))); break;
			default: return false;
		}
		return true;
	}

	public static void Run(float seconds)
	{
		// Seconds round to whole frames: at the default step of 1/60, 1 gives 60 frames, 0.005
		// gives none, and a negative value runs nothing.
		for (int frames = (int)Math.Round(seconds / Engine.step); frames > 0 && !Engine.quit; frames--) Engine.Frame();
	}

	// A finger down at x, y (also a mouse press there, as a phone reports it), held for the seconds
	// given, then up.
	static void Press(float x, float y, float seconds)
	{
		var at = new Vector2(x, y);
		Input.touches.Add(new Touch { position = at, phase = TouchPhase.Began });
		Input.mousePosition = at;
		// The engine clears mouseDown after one frame, so a press clicks once, while mouseHeld
		// lasts until release; a 0-second tap still spans two frames, Began then Ended.
		Input.mouseDown = Input.mouseHeld = true;
		Run(Engine.step);
		// Index 0 is this touch, since each Press empties the list when it ends.
		Input.touches[0] = new Touch { position = at, phase = TouchPhase.Stationary };
		Run(seconds);
		Input.touches[0] = new Touch { position = at, phase = TouchPhase.Ended };
		Input.mouseHeld = false;
		Run(Engine.step);
		Input.touches.Clear();
	}

	// The first active object of that name, else the first inactive one (a prefab, or a hidden screen).
	public static GameObject Find(string name) =>
		Engine.Objects.Where(go => go.name == name).OrderBy(go => !go.activeInHierarchy).FirstOrDefault();

	public static int Count(string tag) => Engine.Objects.Count(go => go.tag == tag && go.activeInHierarchy);

	public static string Status() => string.Format(CultureInfo.InvariantCulture,
		"t={0:F2} scene={1} speed={2:F1} distance={3:F1} fog={4:F4} timeScale={5} cars={6} nitros={7}",
		Engine.unscaledTime, Engine.scene, TranslateA.speed, TranslatePolice.distance, RenderSettings.fogDensity,
		Time.timeScale, Count("car"), Count("nitro"));

	/// <summary>
	/// Each component adds its part in the order it was added. The specific arms come before
	/// Behaviour because GUIText, GUITexture, AudioSource and Animation are Behaviours too and
	/// would otherwise show only enabled. Components without an arm, such as Transform, add
	/// nothing.
	/// </summary>
	static string Show(GameObject go) => go == null ? "no such object" :
		string.Format(CultureInfo.InvariantCulture, "{0}: active={1} position={2} scale={3} rotation={4}",
			go.name, go.activeSelf, go.transform.position, go.transform.localScale, go.transform.rotation.eulerAngles) +
		string.Concat(go.GetComponents<Component>().Select(component => component switch
		{
			GUIText text => $" GUIText(text={text.text}, enabled={text.enabled})",
			GUITexture texture => $" GUITexture(inset={texture.pixelInset}, enabled={texture.enabled})",
			AudioSource source => string.Format(CultureInfo.InvariantCulture, " AudioSource(volume={0:F2}, pitch={1:F2})", source.volume, source.pitch),
			ParticleEmitter emitter => $" ParticleEmitter(emit={emitter.emit})",
			Animation animation => $" Animation(playing={animation.playing})",
			Renderer renderer => $" Renderer(offset={string.Join(" ", renderer.material.offsets.Values)})",
			Behaviour behaviour => $" {behaviour.GetType().Name}(enabled={behaviour.enabled})",
			_ => "",
		}));
}
