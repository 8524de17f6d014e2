/*
 * Scroll view for immediate-mode GUI that draws its scrollbars by hand and then opens two nested
 * groups. The outer group clips to the area the bars leave over. The inner group is the content
 * rectangle, shifted by the negative scroll offset. Each BeginScrollView call must be matched by
 * one EndScrollView call, which closes both groups.
 */
using UnityEngine;

public static class GUIX {
	public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect contentRect, bool useHorizontal, bool useVertical, GUIStyle hStyle, GUIStyle vStyle) {
		// size.x is the horizontal bar's height and size.y is the vertical bar's width. For
		// example, with a 200x100 position and both bars 15 thick, inner becomes 185x85.
		Vector2 size = new Vector2(hStyle.CalcSize(GUIContent.none).y, vStyle.CalcSize(GUIContent.none).x);
		Rect inner = position;
		if (useHorizontal)
			inner.height -= size.x;
		
		if (useVertical)
			inner.width -= size.y;
		
		//Horizontal Scrollbar
		if (useHorizontal)
		{
			// The bar sits under the inner area and stops short of the vertical bar, so the corner
			// square stays empty.
			Rect barRect = new Rect(position.x, position.y + inner.height, inner.width, size.x);
			scrollPosition.x = GUI.HorizontalScrollbar(barRect, scrollPosition.x, inner.width, 0, contentRect.width);
		}
		
		//Vertical Scrollbar
		if (useVertical)
		{
			Rect barRect = new Rect(position.x + inner.width, position.y, size.y, inner.height);
			scrollPosition.y = GUI.VerticalScrollbar(barRect, scrollPosition.y, inner.height, 0, contentRect.height);
		}
		
		GUI.BeginGroup(inner);
		
		// Moving the content rectangle by the negative offset is what scrolls it. A scroll of
		// (0,40) draws content 40 units higher inside the clipped group.
		contentRect.x = -scrollPosition.x;
		contentRect.y = -scrollPosition.y;
		
		GUI.BeginGroup(contentRect);
		
		return scrollPosition;
	}
	
	public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect contentRect, bool useHorizontal, bool useVertical)
	{
		return BeginScrollView(position, scrollPosition, contentRect, useHorizontal, useVertical, GUI.skin.horizontalScrollbar, GUI.skin.verticalScrollbar);
	}
	
	/// <summary>
	/// Closes the content group first and then the clip group, in the reverse of the order
	/// BeginScrollView opened them.
	/// </summary>
	public static void EndScrollView() {
		GUI.EndGroup();
		GUI.EndGroup();
	}
}
