// Stand-in for the Unity engine: immediate-mode GUI. Draws nothing; records what is drawn in EngineHost.Drawn.
namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin { get; set; }

		public static void Label(Rect position, string text) { Draw("Label", position, text, null); }
		public static void Box(Rect position, string text) { Draw("Box", position, text, null); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, null, image); }

		// True when this frame's click falls inside; the first such button takes the click.
		public static bool Button(Rect position, string text)
		{
			Draw("Button", position, text, null);
			if (EngineHost.click == null || !position.Contains(EngineHost.click.Value)) return false;
			EngineHost.click = null;
			return true;
		}

		static void Draw(string kind, Rect r, string text, Texture image)
		{
			EngineHost.Drawn.Add(new GuiDrawn { Kind = kind, Rect = r, Text = text, Image = image });
		}
	}

	public sealed class GUILayoutOption
	{
		internal bool height;
		internal float value;
	}

	// Stacks its controls down from the top-left corner in each script's OnGUI.
	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption { value = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = true, value = height }; }

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			float w = 100, h = 20;
			foreach (GUILayoutOption o in options)
				if (o.height) h = o.value; else w = o.value;
			Rect r = new Rect(0, EngineHost.layoutY, w, h);
			EngineHost.layoutY += h;
			return GUI.Button(r, text);
		}
	}
}
