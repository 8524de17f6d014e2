/*
 * A clickable image control that picks one of three images to draw from its disabled, highlighted
 * and enabled state. On a hit it plays a sound effect and calls its CtrlNotify. Large-bound
 * buttons fire on press and others fire on release, and only if the press started on the same
 * control, tracked through CtrlScene.selectedCtrl.
 */
using UnityEngine;

public class CtrlButton : Ctrl
{
	private string	strTitle = string.Empty;
	
	public bool		bTransparent = false;
	public bool		bInteractive = false;
	
	public Image2D	imgBtn = null;
	
	public Image2D	imgHighlight = null;
	private Image2D imgDisable	= null;
	
	
	/// <summary>
	/// Hides Ctrl.bDisable, so setDisable and every check in this class use this private copy.
	/// </summary>
	private bool	bDisable = false;
	private int		btnClr = 0;
	private int		nBlink;
	//1bytes°¡ ´õÀÌ»ó È°¿ëµÈµ¥°¡ ¾ø¾î¼­ ´«°¡¸®ÇÏÁö ¸»°í ÀÌ¸¸Å­¸¸ ¾µ°Å
	
	private int m_nTag;
	/// <summary>
	/// Sound effect index passed to theSoundMgr.playFX. A negative value silences the button.
	/// </summary>
	private int snd = 3;
	public	bool m_bEnable = true;
	
	public CtrlButton( int x, int y, int w, int h)
	{
		base.setBounds(x, y, w, h);
		// setBounds here hides the base method instead of overriding it, so both calls write the
		// same protected x, y, w and h.
		setBounds(x, y, w, h);
	}
	
	public CtrlButton( int x, int y, int w, int h, Image2D img)
	{
		base.setBounds(x, y, w, h);
		setBounds(x, y, w, h);
		setImage(img);
	}
	
	public CtrlButton( int x, int y, Image2D img)
	{
		base.setBounds(x, y, (int)img.getWidth(), (int)img.getHeight());
		setBounds(x, y, (int)img.getWidth(), (int)img.getHeight());
		setImage(img);
	}	
	
	public void setZ( float nZ )
	{
		if( imgBtn != null )
		{
			imgBtn.setZ(nZ);
		}
		if( imgHighlight != null )
		{
			imgHighlight.setZ(nZ);
		}
		if( imgDisable != null )
		{
			imgDisable.setZ(nZ);
		}
	}
	
	public void setIsEnabled(bool bEnable)
	{
		m_bEnable = bEnable;
		
		if (m_bEnable == false)
		{
			if (imgBtn != null)
			{
				imgBtn.hide();
			}
			if (imgHighlight != null)
			{
				imgHighlight.hide();
			}
			
		}
		else
		{
			if (imgBtn != null && ! imgBtn.isShow())
			{
				imgBtn.show();
			}
			if (imgHighlight != null && ! imgHighlight.isShow())
			{
				imgHighlight.show();
			}
			
		}
		
	}
	public void setTag(int nTag)
	{
		m_nTag = nTag;
	}
	public int getTag()
	{
		return m_nTag;
	}
	
	public void	setPos( int x, int y)
	{
		this.x = x;	this.y = y;	
	}
	
	public void setBounds( int x, int y, int w, int h)
	{
		this.x = x;
		this.y = y;
		this.w = w;
		this.h = h;
	}
	
	public void setImage( Image2D img )
	{
		imgBtn = img;
		
	}
	
	public void setHighlightImage( Image2D hImg )
	{
		
		if( imgBtn != null )
		{
			imgHighlight = hImg;
		}
		else
		{
			// Without a base image the given highlight image is destroyed rather than kept, so the
			// caller must not reuse it.
			hImg.destroy();
		}
	}
	
	public void setDisableImage( Image2D hImg )
	{
		// Also switches the button into the disabled state, which blocks presses and draws this
		// image.
		setDisable(true);
		if( imgBtn != null )
		{
			imgDisable	= hImg;
		}
		else
		{
			hImg.destroy();
		}
	}
	
	public void	setDisable( bool bActive )
	{
		bDisable = bActive;
	}
	
	public void setTitle( string s )
	{
		if( imgBtn == null )
		{
			strTitle = s;
		}
	}
	
	
	public override void release()
	{
		if( imgBtn != null )
		{
			imgBtn.destroy();
		}
		if( imgHighlight != null )
		{
			imgHighlight.destroy();
		}
		if( imgDisable != null )
		{
			imgDisable.destroy();
		}
	}
	
	public override void onPaint()
	{
		
		// Order of precedence: transparent or not enabled draws nothing, then the disable image,
		// then the highlight, then the normal image. Images not drawn are hidden so they do not
		// stay on screen.
		if( bTransparent)
		{
			return ;
		}
		
		if( m_bEnable == false)
		{
			return;
		}
		if( bDisable == true && imgDisable != null )
		{
			if( ! imgDisable.isShow())
			{
				imgDisable.show();
			}
			imgDisable.draw( getAddXpos(), getAddYpos());
		}
		else
		{
			if( imgDisable != null )
			{
				imgDisable.hide();
			}
			if( bHighlight)
			{
				if (imgHighlight == null)
				{
					// With no highlight image, the pressed look is the base image at half alpha.
					imgBtn.setAlpha(0.5f);
					imgBtn.draw( getAddXpos(), getAddYpos());
				}
				else
				{
					if( ! imgHighlight.isShow())
					{
						imgHighlight.show();
					}
					imgHighlight.draw( getAddXpos(), getAddYpos());				
				}
			}
			else
			{
				if( imgHighlight != null )
				{
					imgHighlight.hide();
				}
				imgBtn.setAlpha(1.0f);
				imgBtn.draw( getAddXpos(), getAddYpos());
			}
		}
	}
	
	public override bool onPressed( int px , int py ) 
	{
		if(m_bEnable == false)
		{
			return false;
		}
		if( bDisable == false && inBound(px, py) == true)
		{
			// check buttons
			bHighlight = true;
			CtrlScene.selectedCtrl = this;			
			
			// Large-bound buttons notify on press, so onReleased skips them with its bLargeBound
			// == false check.
			if( bLargeBound == true && notification != null )
			{	
				if(snd >= 0)
				{
					Ctrl.theSoundMgr.playFX(snd);
				}
				notification.ctrlNotified();
			}
			
			return true;
		}
		
		return false;
	}
	
	public override bool onReleased( int px, int py )
	{
		
		if(m_bEnable == false)
		{
			return false;
		}
		
		bHighlight = false;
		
		if( bDisable == false && CtrlScene.selectedCtrl == this && inBound(px, py) == true )
		{
			// check buttons
			
			if( bLargeBound == false && notification != null )
			{
				if(snd >= 0)
				{
					Ctrl.theSoundMgr.playFX(snd);
				}
				notification.ctrlNotified();
			}
			
			return true;
		}
		
		return false;
	}
}
