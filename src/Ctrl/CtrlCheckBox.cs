/*
 * A button variant that toggles bChecked when a press and its release both land inside it, and
 * draws a check mark over the box while set. It sends no notification and plays no sound.
 */
using UnityEngine;

public class CtrlCheckBox : CtrlButton
{
	public bool		bChecked = false;
	public Image2D	imgChecked = null;
	
	public CtrlCheckBox( int x, int y, Image2D img, Image2D img2 )
	:base( x, y, img )
	{
		imgChecked = img2;
	}
	
	public override void release()
	{
		if( imgChecked != null )
		{
			imgChecked.destroy();
		}imgChecked = null;
		
		base.release();
	}
	
	public override void onPaint()
	{
		imgBtn.setAlpha(bHighlight ? 0.5f : 1.0f);
		imgBtn.draw( x, y);
		
		
		if( bChecked == true)
		{
			// Draws at x, y without the nAddXpos offsets that CtrlButton applies, and anchors the
			// mark at the centre of the box.
			imgChecked.draw( x + imgBtn.getWidth()/2, y + imgBtn.getHeight()/2, exPlane.Anchor.MidCenter);
		}
		else
		{
			imgChecked.hide();
		}
	}
	
	public override bool onPressed( int px , int py ) 
	{
		if( bDisable == false && inBound(px, py) == true)
		{
			// check buttons
			bHighlight = true;
			CtrlScene.selectedCtrl = this;			
			
			return true;
		}
		
		return false;
	}
	
	public override bool onReleased( int px, int py )
	{
		bHighlight = false;
		
		// bDisable here is Ctrl's public field, because CtrlButton's own copy is private.
		if( bDisable == false && CtrlScene.selectedCtrl == this && inBound(px, py) == true )
		{
			// check buttons
			
			bChecked = !bChecked;
			
			return true;
		}
		
		return false;
	}
}
