// The host's part of the game's two scenes, made in code (the Unity scene and prefab files are not
// written): scene 0, the menu, scene 1, the globe, and their assets, with blank placeholder textures
// named after their fields and silent placeholder clips.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// each continent's marker: its name and rough latitude and longitude
	private static readonly (string name, float latitude, float longitude)[] continents =
	{
		("Africa", 5, 20), ("Antarctica", -80, 0), ("Asia", 45, 90), ("Australia", -25, 135),
		("Europe", 50, 15), ("North america", 45, -100), ("South america", -15, -60)
	};
	private static GUIText gameOverEn, gameOverRu, youWinEn, youWinRu;

	// Makes the assets once; they are made before any scene is loaded, so they are in none.
	public static void Register()
	{
		if (Engine.Scenes.Count > 0)
			return;
		Engine.Scenes.Add(Menu);
		Engine.Scenes.Add(Globe);
		foreach (var continent in continents)
		{
			GameObject view = new GameObject(continent.name);
			Camera camera = Child(view, "Main Camera").AddComponent<Camera>();
			camera.orthographicSize = 20;
			camera.isOrthoGraphic = true;
			camera.transform.position = new Vector3(0, 0, -100);
			Child(view, "globus_newnew").transform.rotation = Quaternion.Inverse(Facing(continent));
			Resources.Add("Map_Objects/Continents", view);
			Resources.Add("Map_Objects/Areas", new Texture2D { name = continent.name });
		}
		Resources.Add("Map_Objects/Areas", new Texture2D { name = "default" });
		Resources.Add("Music", new AudioClip { name = "track1", length = 3 });
		Resources.Add("Music", new AudioClip { name = "track2", length = 5 });
		Resources.Add("Sounds", new AudioClip { name = "click", length = 1 });
		gameOverEn = Text("Game over");
		youWinEn = Text("You win!");
		gameOverRu = Text("Игра окончена");
		youWinRu = Text("Победа!");
	}

	private static void Menu()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		MainMenu menu = camera.AddComponent<MainMenu>();
		menu.LevelChange = menu.LockedLevels = menu.BannerShow = true;
		menu.Levels = new[] { new Texture2D { name = "Level1" } };
		Blank(menu);
	}

	private static void Globe()
	{
		GameObject globe = new GameObject("globus_newnew");
		foreach (var continent in continents)
		{
			GameObject marker = Child(globe, continent.name);
			marker.tag = "Map_Marker";
			marker.transform.position = Facing(continent) * new Vector3(0, 0, -25);
			marker.AddComponent<SphereCollider>().radius = 3;
		}
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -100);
		Camera lens = camera.AddComponent<Camera>();
		lens.orthographicSize = 30;
		lens.isOrthoGraphic = true;
		GlobeCameraController controller = camera.AddComponent<GlobeCameraController>();
		controller.minDist = 60;
		controller.maxDist = 150;
		controller.speed = 1;
		controller.rotSpeed = 10;
		controller.earth = globe.transform;
		controller.mat = new Material { name = "globe" };
		camera.AddComponent<SmoothFollow>().distance = 100;
		UserInterface ui = camera.AddComponent<UserInterface>();
		ui.LevelNumber = 1;
		ui.CompletedLevelStore = ui.ShowOldScores = true;
		ui.PauseTimeScale = ui.WinTimeScale = ui.GameOverTimeScale = 0;
		ui.GameOverEn = gameOverEn;
		ui.GameOverRu = gameOverRu;
		ui.YouWinEn = youWinEn;
		ui.YouWinRu = youWinRu;
		Blank(ui);
	}

	// the turn that brings the front of the globe (0, 0, -1) to the continent
	private static Quaternion Facing((string name, float latitude, float longitude) continent)
	{
		return Quaternion.Euler(continent.latitude, -continent.longitude, 0);
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	private static GUIText Text(string text)
	{
		GUIText title = new GameObject(text).AddComponent<GUIText>();
		title.text = text;
		return title;
	}

	// every texture field still empty gets a blank texture named after the field
	private static void Blank(Component component)
	{
		foreach (FieldInfo field in component.GetType().GetFields())
			if (field.FieldType == typeof(Texture2D) && field.GetValue(component) == null)
				field.SetValue(component, new Texture2D { name = field.Name });
	}
}
