// Stand-in for the Unity player around the scripts (not Unity's code): the host's side of the
// stand-in engine. The host registers its scenes, loads one, runs frames, reads the screen that
// OnGUI drew and what the engine told it. Nothing here is part of Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Drawing
	{
		public string kind;
		public string content;
		public Rect rect;

		public override string ToString()
		{
			return kind + " \"" + content + "\"" + (kind == "text" ? "" : " " + rect);
		}
	}

	public static class Engine
	{
		public const float Frame = 1f / 30;
		// scene n is built by Scenes[n]; what a builder makes before it returns is that scene
		public static readonly List<Action> Scenes = new List<Action>();
		// what the engine told the host: scenes loaded, sources started or stopped, clips played, quit
		public static readonly List<string> Told = new List<string>();
		// this frame's screen: what OnGUI drew and the GUITexts of the scene
		public static readonly List<Drawing> Shown = new List<Drawing>();
		public static bool Quit;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static bool building;
		internal static int levelToLoad = -1;

		public static List<T> Find<T>()
		{
			return scene.SelectMany(gameObject => gameObject.components).OfType<T>().ToList();
		}

		internal static void Tell(string news)
		{
			Told.Add(news);
		}

		// Replaces the scene with scene n; objects made before (assets) are left out of it.
		public static void Load(int level)
		{
			foreach (AudioSource source in Find<AudioSource>())
				source.Stop();
			scene.Clear();
			building = true;
			Scenes[level]();
			building = false;
			foreach (MonoBehaviour behaviour in Find<MonoBehaviour>())
				behaviour.Call("Awake");
			Tell("scene " + level + " loaded");
		}

		public static void Step()
		{
			Input.NextFrame();
			Time.deltaTime = Time.smoothDeltaTime = Frame * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (AudioSource source in Find<AudioSource>())
				source.Tick();
			List<MonoBehaviour> behaviours = Find<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Call("Update");
			GUI.Begin();
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Call("OnGUI");
			foreach (GUIText text in Find<GUIText>().Where(text => text.enabled))
				Shown.Add(new Drawing { kind = "text", content = text.text });
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				Load(level);
			}
		}
	}
}
