/*
 * Static drawing helpers. Solid fills use a single shared canvas sprite, which is tinted by
 * setColor and stretched by fillRect, while image drawing is passed on to a shared CacheImage.
 * fillRect and clear need the canvas to exist, so init or setColor must run before them.
 */
using UnityEngine;

public class Graphics2D {
		
	private static Image2D canvas;
	
	private static Color color = new Color();

	private static CacheImage ci = new CacheImage();

	public static void init() {
		canvas = new Image2D("canvas");
		canvas.setZ(500);
		color = new Color();
	}

	public static int getZ() {
		int z = 0;
		// Truncates the canvas depth to int. Returns 0 when no canvas exists.
		if(canvas != null) z = (int)canvas.getZ();
		return z;
	}

	public static void setZ(float nZ) {
		if(canvas != null) canvas.setZ(nZ);
	}

    public static void setZ(int nZ) {
        if(canvas != null) canvas.setZ(nZ);
    }

	public static void releaseCanvas() {
		if(canvas != null) {
			canvas.destroy();
			canvas = null;
		}
	}
	
	public static void release() {
		ci.release();
	}

	public static void clear() {
		canvas.hide();
	}
	
	public static void hideAll() {
		ci.hideAll();
	}

	public static void setColor(float r, float g, float b, float a) {
		// Creates the canvas on demand, so a color can be set again after releaseCanvas.
		if(canvas == null) canvas = new Image2D(0, "canvas", true);		// 투명상태는 넣지 못하므로 0
		color.r = r;
		color.g = g;
		color.b = b;
		color.a = a;
		canvas.sprite.color = color;
	}

	public static void setColor(uint c) {
		if(canvas == null) canvas = new Image2D(0, "canvas", true);		// 투명상태는 넣지 못하므로 0
		// Unpacks 0xAARRGGBB. For example, 0x80FF0000 gives r=1, g=0, b=0 and a=128/255≈0.5.
		color.r = ((c >> 16) & 0xff)/255.0f;
		color.g = ((c >> 8) & 0xff)/255.0f;
		color.b = ((c) & 0xff)/255.0f;
		color.a = ((c >> 24) & 0xff)/255.0f;
		canvas.sprite.color = color;
	}

	public static void fillRect(float x, float y, float w, float h) {
		canvas.setScale(w/32.0f, h/32.0f, 1);		// 32 픽셀이 기본
		canvas.draw(x, y);
	}
	
	public static void fillScreen(uint c) {
		// setColor runs first and creates the canvas if it is missing, so fillScreen works even
		// without init.
		setColor(c);
		fillRect(0, 0, GameManager.ASW, GameManager.ASH);
	}

	public static Image2D drawCacheImage(int nAtlas, string _strImg, float x, float y) {
        // Every overload passes true as the last argument to the cache's draw.
        return ci.draw(nAtlas, _strImg, x, y, true);
	}

	public static Image2D drawCacheImage(int nAtlas, string _strImg, float x, float y, float z) {
		return ci.draw(nAtlas, _strImg, x, y, z, true);
	}
	public static Image2D drawCacheImage(int nAtlas, string _strImg, float x, float y, exPlane.Anchor anchor) {
        return ci.draw(nAtlas, _strImg, x, y, anchor, true);
	}

}
