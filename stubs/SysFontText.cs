// Stand-in for the SysFontText plug-in (system-font text). Nothing is rendered: a visible text is listed on the engine
// stand-in's screen; its pixel size is measured from the text and the font size.
using UnityEngine;

public class SysFontText : MonoBehaviour {
	public enum PivotAlignment { LT = 0, CT, RT, LM, CM, RM, LB, CB, RB }

	public string Text = "";
	public int FontSize = 16;
	public Color FontColor = new Color(1, 1, 1, 1);
	public PivotAlignment Pivot;
	public int MaxWidthPixels;
	public int MaxHeightPixels;

	public int TextWidthPixels {
		get {
			int w = 0, n = 0;
			foreach(char ch in Text) {
				if(ch == '\n') { n = 0; continue; }
				n += ch < 128 ? FontSize * 6 / 10 : FontSize;
				if(n > w) w = n;
			}
			return w;
		}
	}
	public int TextHeightPixels { get { return Text.Length == 0 ? 0 : Text.Split('\n').Length * FontSize * 12 / 10; } }
	public int WidthPixels { get { return System.Math.Min(TextWidthPixels, MaxWidthPixels); } }
	public int HeightPixels { get { return System.Math.Min(TextHeightPixels, MaxHeightPixels); } }

	internal override string look() {
		if(Text.Length == 0) return null;
		return Frame.Box(transform, "text \"" + Text.Replace("\n", "\\n") + "\"", TextWidthPixels, TextHeightPixels, (int)Pivot);
	}
}
