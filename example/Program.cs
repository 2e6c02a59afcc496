// The host's part (Unity's player is not rebuilt): starts the game at scene 0 on the stand-in
// engine, runs frames of 1/30 s, takes typed commands (see the README) and prints the screen and
// what the engine told it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		Console.Write(Start());
		string line;
		// Engine.Quit is tested before each read, so a command that calls Application.Quit ends
		// the loop once its output is printed; the end of input also ends it.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			// A command that throws, such as one with a missing or unparsable number, prints its
			// line and the message, and the loop goes on.
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception error)
			{
				Console.WriteLine(line + ": " + error.Message);
			}
		}
	}

	// Loads scene 0 and runs its first frame.
	public static string Start()
	{
		Scenes.Register();
		Engine.Quit = false;
		Engine.Load(0);
		Engine.Step();
		return News();
	}

	// Runs one command (coordinates in screen pixels, origin top left) and returns what it prints.
	public static string Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Each argument is parsed only when a case reads it, with the invariant culture, so 0.5
		// works in any locale and a missing argument throws an index error.
		Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
		// A blank line has no words and falls to the default case, as does any unknown word, which
		// returns the command list.
		switch (words.Length == 0 ? "" : words[0])
		{
			// Press and release take one frame each, because Input.NextFrame finds them by
			// comparing the held flag with the frame before.
			case "click":
				Mouse(number(1), number(2), true);
				Mouse(number(1), number(2), false);
				break;
			case "drag":
				// Eleven held frames move from start to end; drag 0 0 100 50 is at (50, 25) on i =
				// 5, then a twelfth frame releases at the end point.
				for (int i = 0; i <= 10; i++)
					Mouse(number(1) + (number(3) - number(1)) * i / 10, number(2) + (number(4) - number(2)) * i / 10, true);
				Mouse(number(3), number(4), false);
				break;
			case "tap":
				Fingers(1, i => new Vector2(number(1), number(2)));
				break;
			case "swipe":
				Fingers(10, i => new Vector2(number(1) + (number(3) - number(1)) * i / 10, number(2) + (number(4) - number(2)) * i / 10));
				break;
			case "pinch":
				// Two fingers start 300 pixels apart on y 240 and each moves out by D/2, so pinch
				// 100 ends them at x 200 and 600; a negative D brings them closer.
				Fingers(10, i => new Vector2(250 - number(1) * i / 20, 240), i => new Vector2(550 + number(1) * i / 20, 240));
				break;
			case "scroll":
				// The wheel value lasts one frame and is then cleared, so later frames read no
				// scrolling.
				Input.scrollWheel = number(1);
				Engine.Step();
				Input.scrollWheel = 0;
				break;
			case "key":
				// Only names in the KeyCode enum parse; the key stays held for S seconds' worth of
				// frames.
				KeyCode key = Enum.Parse<KeyCode>(words[1]);
				Input.heldKeys.Add(key);
				Wait(number(2));
				Input.heldKeys.Remove(key);
				break;
			case "wait":
				Wait(number(1));
				break;
			case "set":
				// set UserInterface.LevelNumber 2 splits into type and field, and the words after
				// them are joined back with single spaces as the value.
				Set(words[1].Split('.'), string.Join(" ", words.Skip(2)));
				Engine.Step();
				break;
			case "show":
				// A frame runs first, so Engine.Shown holds this frame's drawings.
				Engine.Step();
				return News() + Show();
			default:
				return "commands: click X Y, drag X1 Y1 X2 Y2, tap X Y, swipe X1 Y1 X2 Y2, pinch D, scroll D, key K S, wait S, set Component.field value, show\n";
		}
		return News();
	}

	private static void Mouse(float x, float y, bool held)
	{
		// Commands use a top-left origin and Input a bottom-left one, so y 100 becomes 380 on the
		// 480-pixel screen.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseHeld = held;
		Engine.Step();
	}

	// Touches that begin, move along their paths for the given frames, and end.
	private static void Fingers(int frames, params Func<int, Vector2>[] paths)
	{
		// This runs frames + 1 steps: the first is Began with zero delta, the last is Ended and
		// the rest are Moved. Deltas are taken after flipping, so they follow Input's y axis.
		for (int i = 0; i <= frames && !Engine.Quit; i++)
		{
			Input.touches = paths.Select(path => new Touch
			{
				position = Flip(path(i)),
				deltaPosition = i == 0 ? Vector2.zero : Flip(path(i)) - Flip(path(i - 1)),
				phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : TouchPhase.Moved
			}).ToArray();
			Engine.Step();
		}
		// Touches are cleared also when a quit cut the loop short, so none lingers into later
		// frames.
		Input.touches = new Touch[0];
	}

	private static Vector2 Flip(Vector2 screen)
	{
		return new Vector2(screen.x, Screen.height - screen.y);
	}

	private static void Wait(float seconds)
	{
		// The frame count is rounded: wait 1 runs 30 frames of 1/30 s, and wait 0.01 rounds 0.3
		// down to none.
		for (int i = 0; i < Math.Round(seconds / Engine.Frame) && !Engine.Quit; i++)
			Engine.Step();
	}

	// Sets a public field of the scene's first such component, as the editor's inspector does.
	private static void Set(string[] path, string value)
	{
		Type type = typeof(UserInterface).Assembly.GetType(path[0]);
		FieldInfo field = type.GetField(path[1]);
		UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(type);
		// A static field needs no instance, so it is set with a null target when no such component
		// is in the scene.
		if (target == null && !field.IsStatic)
			throw new InvalidOperationException("no " + path[0] + " in this scene");
		// The text is converted to the field's type with the invariant culture, so a float field
		// takes 0.5 and a bool field takes True.
		field.SetValue(target, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	private static string Show()
	{
		StringBuilder screen = new StringBuilder();
		foreach (Drawing drawing in Engine.Shown)
			screen.AppendLine(drawing.ToString());
		Camera camera = Camera.main;
		screen.AppendLine("camera " + camera.transform.position + " size " + camera.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture));
		GlobeCameraController globe = (GlobeCameraController)UnityEngine.Object.FindObjectOfType(typeof(GlobeCameraController));
		// Only a scene with a GlobeCameraController adds this line; a material without a _Detail
		// texture prints an empty name.
		if (globe != null)
			screen.AppendLine("globe rotation " + globe.earth.rotation + ", _Detail " + globe.mat.GetTexture("_Detail")?.name);
		foreach (AudioSource source in Engine.Find<AudioSource>().Where(source => source.isPlaying))
			screen.AppendLine("playing " + source.clip.name + (source.mute ? " (muted)" : ""));
		return screen.ToString();
	}

	private static string News()
	{
		// Told is emptied after reading, so each message is printed once.
		string news = string.Concat(Engine.Told.Select(line => "> " + line + "\n"));
		Engine.Told.Clear();
		return news;
	}
}
