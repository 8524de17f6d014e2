/*
 * Wraps an exSprite made from the "Image" prefab and draws it from an atlas entry or a loaded
 * texture, with positioning, tint, clipping and hit-testing. The atlas-based constructors and
 * setTexture share one static atlas cache, staticAtlas with nCurrentAtlasIndex, so images from the
 * same atlas skip Resources.Load until a different index is requested. Every constructor ends in
 * init, which marks z = -1000 as "no depth yet" and records width and height. show hands out a
 * fresh, slightly smaller value from the shared static depth the first time such an image is
 * shown. The draw methods set anchor and position, call show and return this for chaining.
 */
using System;
using UnityEngine;

public class Image2D : CustomObject
{
    const string strPrefabImage = "Image";

    /// <summary>
    /// Atlas last loaded by any Image2D; shared by all instances and reused while
    /// nCurrentAtlasIndex matches the requested atlas.
    /// </summary>
    public static exAtlas staticAtlas;
    /// <summary>
    /// Index of the atlas held in staticAtlas; _create sets it to -1, so the next atlas-based
    /// constructor or setTexture reloads even for the same index.
    /// </summary>
    public static int nCurrentAtlasIndex;

    public exSprite sprite;
    /// <summary>
    /// When true, inBound tests a fixed box instead of the image's own rectangle; set by setLarge
    /// and cleared by init.
    /// </summary>
    public bool m_bCheck = false;

    /// <summary>
    /// Name of the current sprite or texture path; setTexture compares against it to skip SetSprite
    /// when the name is unchanged.
    /// </summary>
    string strImageName;
    bool bEnableClipping;
    /// <summary>
    /// Size recorded in init; getWidth, getHeight, clipping and inBound use these, so later writes
    /// to sprite.width or sprite.height are not reflected.
    /// </summary>
    float width, height;

	/// <summary>
	/// Chooses whether atlas loads go through a per-language subfolder; only the (int, string,
	/// bool) constructor sets it, so other instances keep false.
	/// </summary>
	bool	bLocalePath;

    AudioSource audio;

    public Image2D()
    {
    }

    /// <summary>
    /// Shows a texture at the given size but, unlike _create, sets neither customSize nor the
    /// shader.
    /// </summary>
    public Image2D(Texture2D pTexture, int width,int height)
    {
        setObject(strPrefabImage);

        sprite = GetComponent<exSprite>();
        sprite.clipInfo.clipped = false;
        sprite.renderer.material.mainTexture = pTexture;

        sprite.width = width;
        sprite.height = height;

        init();
    }

    /// <summary>
    /// Loads atlas nAtlas into the shared cache if it is not already there, then shows the entry
    /// named str after trimming whitespace.
    /// </summary>
    public Image2D(int nAtlas, string str, bool bLocalePath = true)
    {
		this.bLocalePath = bLocalePath;
        setObject(strPrefabImage);

        sprite = GetComponent<exSprite>();
        sprite.clipInfo.clipped = false;
        if (nCurrentAtlasIndex != nAtlas)
        {
            nCurrentAtlasIndex = nAtlas;
			if( bLocalePath )
			{
				// Chinese locales use the "en" atlas folder and other languages use their own
				// code, e.g. "ja" loads from exAtlases/ja/.
				string strLocale = Locale.getLanguage().CompareTo("zh_cn")==0||Locale.getLanguage().CompareTo("zh_tw")==0? "en" : Locale.getLanguage() ;

				staticAtlas = (exAtlas)Resources.Load("exAtlases/" +strLocale+"/"+ def.strAtlasName[nAtlas], staticAtlas.GetType());
				
			}
			else 
			{
				staticAtlas = (exAtlas)Resources.Load("exAtlases/" + def.strAtlasName[nAtlas], staticAtlas.GetType());
			}
        }

        str = str.Trim();
        sprite.SetSprite(staticAtlas, staticAtlas.GetIndexByName(str));

        strImageName = str;

        init();
    }
    
    /// <summary>
    /// Uses the caller's atlas and leaves the shared cache and nCurrentAtlasIndex untouched.
    /// </summary>
    public Image2D(exAtlas atlas, int nAtlas, string str)
    {
        setObject(strPrefabImage);

        sprite = GetComponent<exSprite>();
        sprite.clipInfo.clipped = false;

        sprite.SetSprite(atlas, atlas.GetIndexByName(str));

        strImageName = str;

        init();
    }

    public Image2D(String resPath)
    {
        Texture2D tex = loadTexture(resPath);
        _create(tex, tex.width, tex.height);
    }

    public Image2D(String resPath, int w, int h)
    {
        Texture2D tex = loadTexture(resPath);
        _create(tex, w, h);
    }

    /// <summary>
    /// Shared depth counter; show lowers it by 0.00001 for each newly shown image, and
    /// MainBase.callState draws its fill at this value.
    /// </summary>
    public static float depth = 100;

    /// <summary>
    /// Invalidates the shared atlas index, forces customSize so the given w and h are used, and
    /// switches to the ex2D alpha-blended shader.
    /// </summary>
    public void _create(Texture2D tex, int w, int h)
    {
        nCurrentAtlasIndex = -1;

        setObject(strPrefabImage);
    
        sprite = GetComponent<exSprite>();
        sprite.clipInfo.clipped = false;
        sprite.renderer.material.mainTexture = tex;
        sprite.renderer.material.shader = Shader.Find("ex2D/Alpha Blended");

        sprite.customSize = true;
        sprite.width = w;
        sprite.height = h;

        init();
    }

    /// <summary>
    /// Looks up Texture/&lt;language&gt;/resPath and falls back to Texture/en/resPath; returns null
    /// when both miss, and the log line is the only report.
    /// </summary>
    public Texture2D loadTexture(String resPath)
    {
        Texture2D tex = null;

        int LANGUAGE = Locale.getLocale();

        tex = Resources.Load("Texture/" + Locale.getLanguage() + "/"
                + resPath, typeof(Texture2D)) as Texture2D;

        if (tex == null)
        {
            tex = Resources.Load("Texture/en/" + resPath, typeof(Texture2D)) as Texture2D;
        }
		
		// Recorded even when loading failed.
		strImageName = resPath;
        if (tex == null)
        {
            Debug.Log("[ERROR] texture not found : " + resPath);
        }

        return tex;
    }

    /// <summary>
    /// Builds from the "canvas" entry of atlas 0 and then overrides the sprite size; the
    /// initializer runs after the constructor's init, so getWidth and getHeight still report the
    /// canvas entry's size.
    /// </summary>
    public static Image2D createEmpty(int width, int height)
    {
        return new Image2D(0, "canvas" )
        {
            sprite =
            {
                customSize = true,
                width = width,
                height = height
            }
        };
    }

    /// <summary>
    /// -1000 is the sentinel show looks for before assigning a depth; the top-left anchor makes
    /// positions refer to the image's corner.
    /// </summary>
    void init()
    {
        position.z = -1000;
        sprite.anchor = exPlane.Anchor.TopLeft;
        width = sprite.width;
        height = sprite.height;

        m_bCheck = false;
    }

    /// <summary>
    /// Releases the base object first, then removes the exSprite component.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        GameObject.Destroy(sprite);
    }

    public void setAudioClip( int idx )
    {

    }

    public void setAudioClip(String str)
    {
    }

    public void playSound()
    {
	}

    public void playOneShotSound( int idx )
    {

    }

    public float getWidth()
    {
        return width;
    }

    public float getHeight()
    {
        return height;
    }

    /// <summary>
    /// Switches inBound to the fixed 60x60 box check.
    /// </summary>
    public void setLarge()
    {
        m_bCheck = true;
    }

    /// <summary>
    /// Reloads the shared atlas only when nAtlas differs from nCurrentAtlasIndex, as the
    /// constructor does; str is not trimmed here, and an equal name skips SetSprite.
    /// </summary>
    public void setTexture(int nAtlas, string str)
    {
        if (sprite == null)
        {
            return;
        }

        if (nCurrentAtlasIndex != nAtlas)
        {
            nCurrentAtlasIndex = nAtlas;
			if( bLocalePath )
			{
				string strLocale = Locale.getLanguage().CompareTo("zh_cn")==0||Locale.getLanguage().CompareTo("zh_tw")==0? "en" : Locale.getLanguage() ;
				staticAtlas = (exAtlas)Resources.Load("exAtlases/" + strLocale+"/"+ def.strAtlasName[nAtlas], staticAtlas.GetType());
			}
			else 
			{
				staticAtlas = (exAtlas)Resources.Load("exAtlases/" + def.strAtlasName[nAtlas], staticAtlas.GetType());
			}
        }

        if (String.Compare(strImageName, str) != 0)
        {
            strImageName = str;
            sprite.SetSprite(staticAtlas, staticAtlas.GetIndexByName(str));
        }
    }

    /// <summary>
    /// Uses the given atlas directly; only the name comparison decides whether the sprite changes.
    /// </summary>
    public void setTexture(exAtlas atlas, string str)
    {
        if (sprite == null)
        {
            return;
        }

        if (String.Compare(strImageName, str) != 0)
        {
            strImageName = str;
            sprite.SetSprite(atlas, atlas.GetIndexByName(str));
        }
    }

    /// <summary>
    /// Unpacks 0xAARRGGBB, e.g. 0x80FF0000 gives a≈0.502, r=1, g=0, b=0.
    /// </summary>
    public void setColor(uint c)
    {
        if (sprite == null)
        {
            return;
        }

        Color color = new Color();
        color.a = ((c >> 24) & 0xff) / 255.0f;
        color.r = ((c >> 16) & 0xff) / 255.0f;
        color.g = ((c >> 8) & 0xff) / 255.0f;
        color.b = ((c >> 0) & 0xff) / 255.0f;

        sprite.color = color;
    }

    /// <summary>
    /// Maps 0..255 to 0..1 and turns values at or above 255 into 1, e.g. 128 gives about 0.502;
    /// negative values pass through unclamped.
    /// </summary>
    public void setAlpha255(float a)
    {
        float ff;

        if (a >= 255)
        {
            ff = 1.0f;
        }
        else
        {
            ff = a / 255.0f;
        }

        if (sprite == null)
        {
            return;
        }

        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, ff);
    }

    public void setAlpha(float a)
    {
        if (sprite == null)
        {
            return;
        }

        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, a);
    }

    /// <summary>
    /// Acts only on an inactive object; a depth is assigned once, while z still holds the -1000
    /// sentinel, so showing again keeps the earlier depth.
    /// </summary>
    public override void show()
    {
        if (obj.activeSelf == false)
        {
            if (position.z == -1000)
            {
                depth -= 0.00001f;

                position.z = depth;
            }
            obj.SetActive(true);
        }
    }

    /// <summary>
    /// Rotates 180 degrees about X after placing the top-left corner at (x, y).
    /// </summary>
    public Image2D drawFlipX(float x, float y)
    {
        sprite.anchor = exPlane.Anchor.TopLeft;
        setPosition(x, y);
        setRotateX(180);
        show();
        return this;
    }

    /// <summary>
    /// With bUp, y grows by the width and the image turns 90 degrees about Y. Otherwise x and y
    /// swap, y loses the width, x gains the height and the turn is 270, e.g. x=10, y=20, width 50,
    /// height 30 ends at x=50, y=-40.
    /// </summary>
    public Image2D drawFlipY(float x, float y, bool bUp = true)
    {
        if (bUp)
        {
            y += getWidth();
            // 위로 돌려
        }
        else
        {
            float temp = 0;
            temp = x;
            x = y;
            y = temp;
            y -= getWidth();
            x += getHeight();
        }

        sprite.anchor = exPlane.Anchor.TopLeft;
        setPosition(x, y);

        if (bUp)
        {
            setRotateY(90);
        }
        else
        {
            setRotateY(270);
        }

        show();
        return this;
    }

    public Image2D draw()
    {
        show();
        return this;
    }

    public Image2D draw(float x, float y)
    {
        return draw(x, y, exPlane.Anchor.TopLeft);
    }

    public Image2D draw(float x, float y, exPlane.Anchor anchor)
    {
        sprite.anchor = anchor;
        setPosition(x, y);
        show();
        return this;
    }

    /// <summary>
    /// Computes the same fractions as setClipping, but stores them with only top and bottom
    /// exchanged.
    /// </summary>
    public Image2D setkikoClipping(int x, int y, int w, int h)
    {
        if (w <= 0 || h <= 0) return this;

        w = w + x;
        h = h + y;

        // Converts pixel offsets into fractions of the recorded size; w and h now hold the far
        // edges.
        float left = x / width;
        float bottom = y / height;
        float right = 1f - (w / width);
        float top = 1f - (h / height);

        // Skips rebuilding when clipping is on and the stored values already equal the newly
        // computed ones.
        if (sprite.clipInfo.clipped &&
            sprite.clipInfo.left == left &&
            sprite.clipInfo.bottom == bottom &&
            sprite.clipInfo.right == right &&
            sprite.clipInfo.top == top)
        {
            return this;
        }

        sprite.clipInfo = new exPlane.ClipInfo();
        sprite.clipInfo.clipped = true;

        sprite.clipInfo.left = left;
        sprite.clipInfo.bottom = top;
        sprite.clipInfo.right = right;
        sprite.clipInfo.top = bottom;
        return this;
    }

    public Image2D setClipping(int x, int y, int w, int h)
    {
        // A zero or negative size leaves any existing clipping as it is.
        if (w <= 0 || h <= 0) return this;

        w = w + x;
        h = h + y;

        // w and h now hold the far edges, e.g. width 200, height 100, x=20, y=10, w=100, h=50
        // gives left 0.1, bottom 0.1, right 0.4, top 0.4.
        float left = x / width;
        float bottom = y / height;
        float right = 1f - (w / width);
        float top = 1f - (h / height);

        if (sprite.clipInfo.clipped &&
            sprite.clipInfo.left == left &&
            sprite.clipInfo.bottom == bottom &&
            sprite.clipInfo.right == right &&
            sprite.clipInfo.top == top)
        {
            return this;
        }

        sprite.clipInfo = new exPlane.ClipInfo();
        sprite.clipInfo.clipped = true;

        // Stores left and right exchanged as well as top and bottom, so the example above writes
        // left 0.4, bottom 0.4, right 0.1, top 0.1.
        sprite.clipInfo.left = right;
        sprite.clipInfo.bottom = top;
        sprite.clipInfo.right = left;
        sprite.clipInfo.top = bottom;

        return this;
    }

    /// <summary>
    /// Converts local X back to screen pixels by adding GameManager.cx.
    /// </summary>
    public int getPosX()
    {
        return (int)(obj.transform.localPosition.x + GameManager.cx);
    }

    /// <summary>
    /// Screen Y grows downward, so it is GameManager.cy minus local Y.
    /// </summary>
    public int getPosY()
    {
        return (int)(GameManager.cy - obj.transform.localPosition.y);
    }

    /// <summary>
    /// Places the image at an explicit z and leaves the sprite anchor as it was.
    /// </summary>
    public Image2D draw(float x, float y, float z)
    {
        setPosition(x, y, z);
        show();
        return this;
    }

    /// <summary>
    /// Half-open rectangle test in screen pixels: px from x up to x+w-1 is a hit.
    /// </summary>
    public bool inBound(int px, int py)
    {
        if (m_bCheck)
        {// 비트맵풀 문제
            // Fixed box used while m_bCheck is set, independent of position and visibility.
            int x = 910, y = 30, w = 60, h = 60;

            return (px >= x && px < x + w && py >= y && py < y + h);
        }

        // Hidden images never report a hit.
        if (isShow() == false)
        {
            return false;
        }

        int x2 = getPosX();
        int y2 = getPosY();
        int w2 = (int)getWidth();
        int h2 = (int)getHeight();

        return (px >= x2 && px < x2 + w2 && py >= y2 && py < y2 + h2);
    }
};
