// Stand-in for the ex2D sprite plug-in (exAtlas, exPlane, exSprite, exSoftClip). Nothing is rendered: a visible sprite
// is listed on the engine stand-in's screen with its name and rectangle. Atlases are blank: they keep the names asked for.
using System.Collections.Generic;
using UnityEngine;

public class exAtlas : Object {
	public List<string> names = new List<string>();

	public int GetIndexByName(string name) {
		if(!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
}

public class exPlane : MonoBehaviour {
	public enum Anchor {
		TopLeft = 0, TopCenter, TopRight, MidLeft, MidCenter, MidRight, BotLeft, BotCenter, BotRight
	}

	public struct ClipInfo {
		public bool clipped;
		public float left, right, top, bottom;
	}

	public Anchor anchor = Anchor.MidCenter;
	public ClipInfo clipInfo;
	public float width = 64;
	public float height = 64;
}

public class exSprite : exPlane {
	public Color color = new Color(1, 1, 1, 1);
	public bool customSize;
	public string spriteName = "";

	public void SetSprite(exAtlas atlas, int index) {
		spriteName = atlas != null && index >= 0 ? atlas.names[index] : "";
	}

	internal override string look() {
		string what = spriteName;
		if(what.Length == 0 && renderer.material.mainTexture != null) what = renderer.material.mainTexture.name;
		return Frame.Box(transform, "sprite " + what, width, height, (int)anchor);
	}
}

public class exSoftClip : exPlane {
	public List<exPlane> planes = new List<exPlane>();
	public void UpdateClipList() { }
	public void UpdateClipInfo() { }
}
