/*
 * Displays text through a SysFontText component on an object made from the "SysFont" prefab, with
 * positioning, pivot choice, color and size. Each constructor runs init, which caps the text
 * texture at 1024 by 256 pixels, places the object at (0, 0) and calls setScale(2, 2). Font size
 * is derived as DEFAULT_SIZE times the horizontal scale. getImage2D turns the rendered text into
 * an Image2D by reusing the font's material.
 */
using UnityEngine;

public class MSFont : CustomObject
{
	public SysFontText f;

    public const float DEFAULT_SIZE = 16.0f;
    public const uint color000000 = 0xFF000000;
    /// <summary>
    /// Base size multiplied by the scale in setScale and setScale2, e.g. scale 2 gives font size
    /// 32.
    /// </summary>
    private float nFontSize = DEFAULT_SIZE;
		
	public MSFont()
	{
		init();
	}
	
	public MSFont(string str)
	{
		init();
		f.Text = str;
	}

    /// <summary>
    /// fontSize is a scale factor on DEFAULT_SIZE, not a point size, e.g. 1.5 gives 24.
    /// </summary>
    public MSFont(string str, float fontSize, bool bRankingID = false)
    {
        init();

        f.Text = str;

        setScale(new Vector2(fontSize, fontSize));
    }
	
	public override void destroy()
	{
        base.destroy();
    }
    
	void init()
    {
        setObject("SysFont");
		f = GetComponent<SysFontText>();
		f.MaxWidthPixels = 1024;
		f.MaxHeightPixels = 256;
		setPosition(0, 0);
		
        setScale(new Vector2(2.0f, 2.0f));
	}
	
	public void setString(string str)
	{
		f.Text = str;
	}
	
	/// <summary>
	/// Uses the top-left pivot at z = 2.
	/// </summary>
	public MSFont drawString(int x, int y)
    {
		f.Pivot = SysFontText.PivotAlignment.LT;
		setPosition(x, y, 2);
		show();
		
		return this;
	}
	
	public MSFont drawStringZ(int x, int y, int z)
    {
		f.Pivot = SysFontText.PivotAlignment.LT;
        setPosition(x, y, z);
		show();
		
		return this;
	}
    
	public MSFont drawStringZ(int x, int y, float z)
    {
		f.Pivot = SysFontText.PivotAlignment.LT;
        setPosition(x, y, z);
		show();
		
		return this;
	}
    
	/// <summary>
	/// Anchors not listed, such as TopLeft or BotCenter, get the top-left pivot; z is fixed at 2.
	/// </summary>
	public MSFont drawString(int x, int y, exPlane.Anchor anchor)
    {		
		switch(anchor)
		{
		case exPlane.Anchor.BotLeft:
			f.Pivot = SysFontText.PivotAlignment.LB;
			break;
		case exPlane.Anchor.BotRight:
			f.Pivot = SysFontText.PivotAlignment.RB;
			break;
		case exPlane.Anchor.TopRight:
			f.Pivot = SysFontText.PivotAlignment.RT;
			break;
        case exPlane.Anchor.MidLeft:
            f.Pivot = SysFontText.PivotAlignment.LM;
			break;
		case exPlane.Anchor.TopCenter:
			f.Pivot = SysFontText.PivotAlignment.CT;
			break;
        case exPlane.Anchor.MidCenter:
            f.Pivot = SysFontText.PivotAlignment.CM;
			break;
        case exPlane.Anchor.MidRight:
            f.Pivot = SysFontText.PivotAlignment.RM;
			break;
		default:
               f.Pivot = SysFontText.PivotAlignment.LT;
			break;
		}
		
		setPosition(x, y, 2);
		show();
		
		return this;
	}
    
	public MSFont drawString(string str, int x, int y, exPlane.Anchor anchor)
    {
		f.Text = str;
		drawString(x, y, anchor);
        return this;
	}

    /// <summary>
    /// Unpacks 0xAARRGGBB like Image2D.setColor, so color000000 gives opaque black.
    /// </summary>
    public MSFont setColor(uint c)
    {
        Color color;
        color.r = ((c >> 16) & 0xff) / 255.0f;
        color.g = ((c >> 8) & 0xff) / 255.0f;
        color.b = ((c >> 0) & 0xff) / 255.0f;
        color.a = ((c >> 24) & 0xff) / 255.0f;
        f.FontColor = color;

        return this;
    }

    /// <summary>
    /// Sets both the transform scale and the font size; skipped when the transform already has that
    /// x and y.
    /// </summary>
    public void setScale2(Vector2 scale)
    {
        if (f == null || obj.transform.localScale.x == scale.x && obj.transform.localScale.y == scale.y)
        {
            return;
        }

        obj.transform.localScale = new Vector3(scale.x, scale.y, 1f);
        f.FontSize = (int)(nFontSize * scale.x);
    }

    public int getFontSize()
    {
        return f.FontSize;
    }

    /// <summary>
    /// Changes only the font size; the skip test looks at the transform scale, which only setScale2
    /// changes here.
    /// </summary>
    public void setScale(Vector2 scale)
    {
        if (f == null || (obj.transform.localScale.x == scale.x && obj.transform.localScale.y == scale.y))
        {
            return;
        }

        f.FontSize = (int)(nFontSize * scale.x);
    }

    /// <summary>
    /// Returns null when no text has been rendered; bFontID selects the component's full pixel size
    /// instead of the text's own size.
    /// </summary>
    public Image2D getImage2D(bool bFontID = false)
    {
        // 화면에서 보이는 문자열은 FontID 이므로 FontID의 width, height로 이미지를 만들어준다.

        if (f.TextWidthPixels > 0)
        {
            Image2D img = null;
            if (bFontID)
            {
                img = Image2D.createEmpty(f.WidthPixels, f.HeightPixels);
            }
            else
            {
                img = Image2D.createEmpty(f.TextWidthPixels, f.TextHeightPixels);
            }
            
            // The image shows the font's rendered texture by taking over its material.
            img.sprite.gameObject.renderer.material = f.renderer.material;
            img.sprite.gameObject.renderer.material.mainTexture = f.renderer.material.mainTexture;
            return img;
        }

        return null;
    }
};
