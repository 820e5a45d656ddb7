// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI. Nothing is drawn: each call
// records one line for the frame, and clicks, typed text and slider values come from the driver.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static Color color = Color.white;

		internal static List<string> lines = new List<string>();
		internal static List<string> clicks = new List<string>();
		internal static string typed;
		internal static Dictionary<string, float> slides = new Dictionary<string, float>();
		internal static List<string> queuedClicks = new List<string>();
		internal static string queuedTyped;
		internal static Dictionary<string, float> queuedSlides = new Dictionary<string, float>();
		internal static string lastLabel;

		/// The queued input is offered to this frame's GUI calls only.
		internal static void NextFrame()
		{
			lines = new List<string>();
			clicks = queuedClicks;
			queuedClicks = new List<string>();
			typed = queuedTyped;
			queuedTyped = null;
			slides = queuedSlides;
			queuedSlides = new Dictionary<string, float>();
			color = Color.white;
		}

		internal static void Draw(string line)
		{
			lines.Add(line);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("DrawTexture " + image.name + (color.a < 1 ? " alpha " + Driver.Text(color.a) : ""));
		}
	}

	public static class GUILayout
	{
		public static void Label(string text)
		{
			GUI.lastLabel = text;
			GUI.Draw("Label " + text);
		}

		public static void Label(string text, string style)
		{
			Label(text);
		}

		public static string TextField(string text, int maxLength)
		{
			if (GUI.typed != null)
			{
				text = GUI.typed.Length > maxLength ? GUI.typed.Substring(0, maxLength) : GUI.typed;
				GUI.typed = null;
			}
			GUI.Draw("TextField " + text);
			return text;
		}

		public static string TextArea(string text)
		{
			GUI.Draw("TextArea " + text);
			return text;
		}

		/// True on the frame a queued click names this button's text.
		public static bool Button(string text)
		{
			GUI.Draw("Button " + text);
			return GUI.clicks.Remove(text);
		}

		public static void Box(Texture image)
		{
			GUI.Draw("Box " + image.name);
		}

		/// Takes a value queued for the slider drawn after the last label, clamped to the range.
		public static float HorizontalSlider(float value, float leftValue, float rightValue)
		{
			float queued;
			if (GUI.lastLabel != null && GUI.slides.Remove(GUI.lastLabel, out queued))
			{
				value = Math.Clamp(queued, leftValue, rightValue);
			}
			GUI.Draw("HorizontalSlider " + Driver.Text(value));
			return value;
		}

		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void BeginHorizontal(string style)
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void BeginVertical(string style)
		{
		}

		public static void EndVertical()
		{
		}

		public static void FlexibleSpace()
		{
		}
	}
}
