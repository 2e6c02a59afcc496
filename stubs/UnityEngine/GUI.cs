// Stand-in for the Unity engine (not Unity's code): the immediate-mode GUI. What OnGUI draws is
// recorded as the frame's screen (Engine.Shown) in screen coordinates, origin at the top left.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill }

	public enum FontStyle { Normal, Bold }

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public sealed class GUIStyleState
	{
		public Color textColor;
	}

	public sealed class GUIStyle
	{
		public FontStyle fontStyle;
		public int fontSize;
		public bool wordWrap;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		private static Vector2 offset;
		private static Rect clip;
		private static readonly Stack<KeyValuePair<Vector2, Rect>> views = new Stack<KeyValuePair<Vector2, Rect>>();
		private static Vector2 press;
		private static bool clicked;

		private static Vector2 Mouse
		{
			get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }
		}

		internal static void Begin()
		{
			Engine.Shown.Clear();
			offset = Vector2.zero;
			clip = new Rect(0f, 0f, Screen.width, Screen.height);
			views.Clear();
			clicked = false;
			if (Input.GetMouseButtonDown(0))
				press = Mouse;
		}

		// The part of the control that is seen, inside any scroll view around it, or null.
		private static Rect? Draw(string kind, Rect position, string content)
		{
			float left = Math.Max(position.x + offset.x, clip.x);
			float top = Math.Max(position.y + offset.y, clip.y);
			float right = Math.Min(position.x + offset.x + position.width, clip.x + clip.width);
			float bottom = Math.Min(position.y + offset.y + position.height, clip.y + clip.height);
			if (right <= left || bottom <= top)
				return null;
			Rect seen = new Rect(left, top, right - left, bottom - top);
			Engine.Shown.Add(new Drawing { kind = kind, content = content, rect = seen });
			return seen;
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Button(position, image == null ? "" : image.name);
		}

		// True on the frame the mouse button is released, once, when the press and the release lie inside it.
		public static bool Button(Rect position, string text)
		{
			Rect? seen = Draw("button", position, text);
			if (seen == null || clicked || !Input.GetMouseButtonUp(0) || !seen.Value.Contains(press) || !seen.Value.Contains(Mouse))
				return false;
			clicked = true;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Draw("box", position, text);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
			Draw("texture", position, image == null ? "" : image.name);
		}

		// Maps the view rect's top left to the position's top left, moved by the scroll position kept within the content.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			scrollPosition = new Vector2(Math.Clamp(scrollPosition.x, 0f, Math.Max(0f, viewRect.width - position.width)),
				Math.Clamp(scrollPosition.y, 0f, Math.Max(0f, viewRect.height - position.height)));
			views.Push(new KeyValuePair<Vector2, Rect>(offset, clip));
			clip = Draw("scroll view", position, "") ?? new Rect(0f, 0f, 0f, 0f);
			offset = new Vector2(position.x + offset.x - viewRect.x - scrollPosition.x, position.y + offset.y - viewRect.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			KeyValuePair<Vector2, Rect> outside = views.Pop();
			offset = outside.Key;
			clip = outside.Value;
		}
	}
}
