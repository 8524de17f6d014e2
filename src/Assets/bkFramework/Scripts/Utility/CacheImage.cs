/*
 * Keeps one Image2D per image name, and per atlas when one is given. Screens that draw by name
 * every frame therefore reuse the same object instead of creating a new one. release destroys
 * every cached image.
 */
using System;
using System.Collections.Generic;

public class CacheImage {
	public List<_img>	imgCache	= new List<_img>();

	public CacheImage() {
	}

	public void release() {
		foreach(_img c in imgCache) {
			c.destroy();
		}
		imgCache.Clear();
	}

	public void hideAll() {
		foreach(_img c in imgCache) {
			c.img.hide();
		}
	}

	public Image2D find(int nAtlas, string strImgName, bool bLocalePath = true) {
		_img	l	= null;
		// With atlas -1 the image loads by name alone and matches any cached entry with that name;
		// otherwise both atlas and name must match. bLocalePath only matters when an image is
		// first created.
		if(nAtlas != -1) {
			foreach(_img c in imgCache) {
				if(c.idxAtlas == nAtlas && c.guid.CompareTo(strImgName) == 0) {
					return c.img;
				}
			}
			l	= new _img();
			l.img		= new Image2D(nAtlas, strImgName, bLocalePath);
			l.idxAtlas	= nAtlas;
			l.guid	= strImgName;
		} else {
			foreach(_img c in imgCache) {
				if(c.guid.CompareTo(strImgName) == 0) {
					return c.img;
				}
			}
			l	= new _img();
			l.img		= new Image2D(strImgName);
			l.guid	= strImgName;
		}
		imgCache.Add(l);
		return l.img;
	}

	public Image2D draw(int nAtlas, string _strImg, float x, float y, bool bLocalePath = true) {
		Image2D	img	= find(nAtlas, _strImg, bLocalePath);
		return img.draw(x, y);
	}

	public Image2D draw(int nAtlas, string _strImg, float x, float y, float z, bool bLocalePath = true) {
		Image2D	img	= find(nAtlas, _strImg, bLocalePath);
		return img.draw(x, y, z);
	}

	public Image2D draw(int nAtlas, string _strImg, float x, float y, exPlane.Anchor anchor, bool bLocalePath = true) {
		Image2D	img	= find(nAtlas, _strImg, bLocalePath);
		return img.draw(x, y, anchor);
	}
}

public class _img {
	public Image2D		img;
	public string		guid;
	public int			idxAtlas;

	public _img() {
		idxAtlas	= -1;
		img			= null;
		guid		= string.Empty;
	}

	public void destroy() {
		img.destroy();
	}
}
