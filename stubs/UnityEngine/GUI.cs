// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI. Nothing is drawn; labels are kept as screen texts.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIContent {
		public string text;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public static GUIContent none = new GUIContent();
	}

	public class GUIStyle {
		public float CalcHeight(GUIContent content, float width) {
			int lines = 0;
			foreach(string line in (content.text ?? "").Split('\n'))
				lines += 1 + (int)(line.Length * 8 / System.Math.Max(width, 8));
			return lines * 16;
		}
		/// <summary>
		/// Always 15 by 15 here, unlike Unity, which measures the content.
		/// </summary>
		public Vector2 CalcSize(GUIContent content) { return new Vector2(15, 15); }
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
		public GUIStyle horizontalScrollbar = new GUIStyle();
		public GUIStyle verticalScrollbar = new GUIStyle();
	}

	public class GUIText : Behaviour {
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix;
		static Stack<Rect> groups = new Stack<Rect>();
		internal static List<string> labels = new List<string>();

		static Vector2 offset() {
			Vector2 o = new Vector2(0, 0);
			foreach(Rect r in groups) { o.x += r.x; o.y += r.y; }
			return o;
		}

		/// <summary>
		/// Records the text and its group-offset rectangle instead of drawing anything, unlike
		/// Unity's GUI.Label.
		/// </summary>
		public static void Label(Rect r, string text) {
			Vector2 o = offset();
			labels.Add(string.Format("text \"{0}\" {1} {2} {3} {4}", text.Replace("\n", "\\n"), (int)(o.x + r.x), (int)(o.y + r.y), (int)r.width, (int)r.height));
		}
		public static void BeginGroup(Rect r) { groups.Push(r); }
		public static void EndGroup() { groups.Pop(); }
		public static float HorizontalScrollbar(Rect r, float value, float size, float left, float right) { return value; }
		public static float VerticalScrollbar(Rect r, float value, float size, float top, float bottom) {
			return System.Math.Max(top, System.Math.Min(value, bottom - size));
		}
	}
}
