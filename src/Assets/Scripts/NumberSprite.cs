/*
 * Draws a non-negative integer as a row of Image2D glyphs from atlas nAtlas, named "0" to "9",
 * with "c" glyphs as separators when bComma is set. setNum rebuilds the glyph array only when the
 * value changes, storing digits least significant first and totalling their widths. The draw
 * overloads optionally set depth and number, then lay the glyphs out left to right from the last
 * filled slot, using a fixed per-atlas step from numSpace.
 */
using UnityEngine;

public class NumberSprite
{
    /// <summary>
    /// Slot 0 holds the ones digit and slot curLen-1 the leftmost glyph.
    /// </summary>
    public Image2D[] imgList;
    /// <summary>
    /// maxLen is the array capacity and must fit every digit plus separators; curLen is how many
    /// slots the current number fills.
    /// </summary>
    int maxLen, curLen;

    long num;
    bool bComma;
    /// <summary>
    /// Horizontal step per glyph, indexed by nAtlas - 10, so nAtlas must be 10 to 19.
    /// </summary>
    int[] numSpace = { 32, 11, 12, 11, 14, 20, 14, 13, 49, 24 };
    /// <summary>
    /// nTotalWidth sums the glyphs' recorded widths and is used only to shift x for right and
    /// center anchors.
    /// </summary>
    int nTotalWidth, nSpace;
    int nAtlas;
    /// <summary>
    /// Last value built; -1 before the first setNum, so the constructor always builds.
    /// </summary>
    long nCurNum;
    public Image2D imgPlus;

    public NumberSprite(int nAtlas, long n, int max, bool _bComma)
    {
        this.nAtlas = nAtlas;
        maxLen = max;
        imgList = new Image2D[maxLen];

        nSpace = numSpace[nAtlas - 10];

        bComma = _bComma;

        nCurNum = -1;
        setNum(n);

        // Atlas 12 also gets a "c" glyph that is drawn to the left of the digits.
        if( nAtlas == 12 )
        {
            imgPlus = new Image2D(12, "c", false);
        }
    }

    public void destroy()
    {
        for (int i = 0; i < maxLen; i++)
        {
            if (imgList[i] != null)
            {
                imgList[i].destroy();
                imgList[i] = null;
            }
        }

        imgList = null;

        if (imgPlus != null)
        {
            imgPlus.destroy();
            imgPlus = null;
        }
    }

    public void setAlpha255(float a)
    {
        for (int i = 0; i < maxLen; i++)
        {
            if (imgList[i] != null)
            {
                imgList[i].setAlpha255(a);
            }
        }
    }

    /// <summary>
    /// Destroys all old glyphs before building, so every glyph is created fresh; a negative n is
    /// shown as its absolute value.
    /// </summary>
    public void setNum(long n)
    {
        if (nCurNum == n)
        {
            return;
        }

        for (int i = 0; i < maxLen; i++)
        {
            if (imgList[i] != null)
            {
                imgList[i].destroy();
                imgList[i] = null;
            }
        }

        long temp = n < 0 ? -n : n;
        if (temp.ToString().Length > 0)
        {
            curLen = 0;
            nTotalWidth = 0;
            nCurNum = temp;
            int ix = 0;

            // Each pass makes one glyph from the low end. With commas, every fourth pass makes a
            // separator instead of taking a digit, e.g. 1234 fills slots 4, 3, 2, c, 1 and draws
            // as 1,234, while 123 gets no separator.
            while (true)
            {
                if (bComma && ++ix % 4 == 0)
                {
                    imgList[curLen] = new Image2D(nAtlas, "c", false);
                    nTotalWidth += (int)imgList[curLen].getWidth();

                    curLen++;
                    continue;
                }
                else
                {
                    n = temp % 10;

                    if (imgList[curLen] == null)
                    {
                        imgList[curLen] = new Image2D(nAtlas, n.ToString(), false);
                    }
                    else
                    {
                        imgList[curLen].setTexture(nAtlas, n.ToString());
                    }

                    nTotalWidth += (int)imgList[curLen].getWidth();
                    curLen++;
                }

                // Stops after the leading digit, so zero still yields the single glyph "0".
                if (temp < 10)
                {
                    break;
                }
                else
                {
                    temp /= 10;
                }
            }
        }
    }

    /// <summary>
    /// Sets the depth of every glyph before positioning; num is an int, so values beyond int range
    /// need setNum with a long.
    /// </summary>
    public void draw(int num, int x, int y, float nDepth, exPlane.Anchor anchor = exPlane.Anchor.TopLeft)
    {
        setNum(num);

        for (int i = 0; i < maxLen; ++i)
        {
            if (imgList[i] != null)
            {
                imgList[i].setZ(nDepth);
            }
        }

        draw(x, y, anchor);
    }

    public void draw(int num, int x, int y, exPlane.Anchor anchor = exPlane.Anchor.TopLeft)
    {
        setNum(num);

        draw(x, y, anchor);
    }

    public void draw(int x, int y, float nDepth)
    {
        for (int i = 0; i < maxLen; ++i)
        {
            if (imgList[i] != null)
            {
                imgList[i].setZ(nDepth);
            }
        }

        draw(x, y, exPlane.Anchor.TopLeft);
    }

    public void draw(int x, int y)
    {
        draw(x, y, exPlane.Anchor.TopLeft);
    }

    public void draw(int x, int y, exPlane.Anchor anchor)
    {
		// TopRight and TopCenter move the start left by all or half of nTotalWidth; other anchors
		// start at x.
		if( nTotalWidth > 0 ) {
			switch ( anchor ) {
			case exPlane.Anchor.TopRight:
				x -= nTotalWidth;
				break;
			case exPlane.Anchor.TopCenter:
				x -= nTotalWidth / 2;
				break;
			}
		}

        if (imgPlus != null)
        {
            // The extra glyph sits 2 pixels left of the digits, bottom-anchored at y plus its own
            // height minus 1.
            imgPlus.draw(x - (imgPlus.getWidth() + 2), y + (imgPlus.getHeight() - 1), exPlane.Anchor.BotLeft);
        }

        // Walks from the leftmost glyph; each is bottom-anchored at y plus the ones digit's
        // height, so a row of equal-height glyphs has its top at y.
        for (int i = curLen - 1; i >= 0; i--)
        {
            imgList[i].draw(x, y + imgList[0].getHeight(), exPlane.Anchor.BotLeft);
            x += nSpace;
        }
    }
}
