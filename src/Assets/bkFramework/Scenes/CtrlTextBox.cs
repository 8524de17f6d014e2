/*
 * Shows a text popup whose body text, images, buttons and an optional second text line all come
 * from one scene in a TextFile. setNewText stores optional format arguments and calls setScene,
 * which builds the fonts and controls. onPaint draws them and turns a button press into a
 * selection index plus a step to the next scene. Nothing but the backdrop appears until setScene
 * has run, because prepare builds nothing.
 */
using UnityEngine;

public class CtrlTextBox : CtrlScene {
	TextFile	txt				= null;
	private	string	str		= null;
	
	private int nScene;
	
	private MSFont	f		= null;
	private int		m_nCnt	= 0;
	
	private MSFont	f2		= null;
	private int		nF2Xpos		= 0;
	private int		nF2Ypos		= 0;
	private Image2D bg			= null;
	
	private float	z			= -10f;
	
	private string[] strR		= null;
	private string[] strR2		= null;
	
	/// <summary>
	/// Holds up to eight non-button images built by setScene; release destroys them.
	/// </summary>
	private Image2D[] tempImage = new Image2D[8];
	
	public CtrlTextBox() : base() {}
	
	public override void prepare() {
	}
	
	public override void release() {
		Graphics2D.clear();
		if(f != null)
		{
			f.destroy();
		}
		f	= null;
		if(f2 != null)
		{
			f2.destroy();
		}
		f2	= null;
		
		base.release();
		
		for(int i=0; i<8; i++)
		{
			if(tempImage[i] != null)
			{
				tempImage[i].destroy();
			}
		}
		removeAllChild();
	}
	
	public override void onPaint() {
		
		
		Graphics2D.fillScreen(0x80000000);
		bg	= ci.draw(-1, "popup", GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter);
		bg.setZ(-10f);
		for(int i=0; i<8; i++ )
		{
			if(tempImage[i] != null)
			{
				tempImage[i].draw();
			}
		}
		
		base.onPaint();
		if(f != null) {
			if(Locale.isKorea())
			{
				// Scene 390 in the Korean locale draws the body text lower, at y 328 instead of
				// 290. Each draw lowers z by 0.0001, so every item gets its own depth.
				if(nScene == 390)
					f.drawString(514, 328, exPlane.Anchor.MidCenter).setZ(z-=0.0001f);
				else
					f.drawString(514, 290, exPlane.Anchor.MidCenter).setZ(z-=0.0001f);
			}
			else
			{
				f.drawString(514, 290, exPlane.Anchor.MidCenter).setZ(z-=0.0001f);
			}
		}
		if(f2 != null) {
			f2.drawString(nF2Xpos, nF2Ypos, exPlane.Anchor.TopLeft).setZ(z-=0.0001f);
		}
		
		procBtnNotification();
	}
	
	public void setText(string strText) {
		if(f != null) {
			f.setString(strText);
		}
	}
	
	public void setNewText(TextFile txt, int nScene, string[] s, string[] s2 = null) {
		Debug.Log("s =" + s + "s2= " + s2);
		
		m_nCnt = 0;
		
		this.txt	= txt;

		// Only non-null entries are counted, so an all-null array leaves strR unset and the scene
		// text is used without formatting.
		if(s != null)
		{
			int	nCnt= 0;
			
			for(int i=0; i<s.Length; i++)
			{
				if(s[i] != null)
				{
					nCnt++;
				}
			}
			if(nCnt > 0)
			{
				m_nCnt	= nCnt;
				
				strR 		= new string[nCnt];
				for(int j=0; j<nCnt; j++)
				{
					strR[j]	= s[j];
				}		
			}
		}
		
		m_nCnt = 0;
		
		if(s2 != null)
		{
			int nCnt = 0;
			for(int i=0; i<s2.Length; i++)
			{
				if(s2[i] != null)
				{
					nCnt++;
				}
			}
			if(nCnt > 0)
			{
				m_nCnt	= nCnt;
			
				strR2 		= new string[nCnt];
				for(int j=0; j<nCnt; j++)
				{
					strR2[j] = s2[j];
				}
			}		
		}
		
		setScene(nScene);
	}
	
	public void setScene(int nScene) {
		this.nScene	= nScene;
		
		txt.readScene(nScene);
		
		str = txt.readWholeSceneText();
		
		// strR is used once and then cleared, so a later setScene call made without setNewText
		// shows the raw text.
		if(strR != null)
		{
			str		= string.Format(str, strR);
			strR	= null;
		}
	
		UnityEngine.Debug.Log("CtrlTextBox str:" + str);
	
		if(nScene == 390)
		{
			if(Locale.isKorea())
			{
				f = new MSFont(str, 1.2f, false);
			} else {
				f = new MSFont(str, 1.6f, false);
			}
		} else {
			f = new MSFont(str);
		}
		
		// The scene's int arguments come in pairs: a sub-scene id and a type code. Each
		// sub-scene's text is an image name, or a text line for type 10. That sub-scene's own
		// arguments 0 and 1 give the position and argument 2 the atlas.
		int[] m_arg = new int[txt.nParamCount];
		for(int i = 0; i < txt.nParamCount; i++) {
			m_arg[i] = txt.getIntArg(i);
		}
		
		int nButtonCount = 0;
		int nImageCnt = 0;
		for(int i = 0; i < m_arg.Length; i+=2) {
			txt.readScene(m_arg[i]);
			string text = txt.readWholeSceneText();
			
			text	= text.TrimEnd(new char[] {'\r','\n'});
			
			// Type 1 builds a button whose notify id is 10 plus its order, so the first button
			// sends 10.
			if(m_arg[i+1] == 1) {
				Image2D img	 = new Image2D(txt.getIntArg(2), text, true);
				img.setZ(z-=0.0001f);
				CtrlButton b  = new CtrlButton(txt.getIntArg(0), txt.getIntArg(1), img );
				b.setNotify( new CtrlNotify(this, 10 + nButtonCount));
				addChild(b);
				nButtonCount++;
			} else if(m_arg[i+1] == 10) {
				if(strR2 != null)
				{
					text	= string.Format(text, strR2);
					strR2	= null;
				}
				f2		= new MSFont(text);
				nF2Xpos = txt.getIntArg(0);
				nF2Ypos = txt.getIntArg(1);
			} else {
				// Atlases 41 and 23 pass false as the third Image2D argument; all other atlases
				// pass true.
				if(txt.getIntArg(2) == 41)
				{
					tempImage[nImageCnt]	= new Image2D(txt.getIntArg(2), text, false);
				}
				else if(txt.getIntArg(2) == 23)
				{
					tempImage[nImageCnt]	= new Image2D(txt.getIntArg(2), text, false);
				} else {
					tempImage[nImageCnt]	= new Image2D(txt.getIntArg(2), text, true);
				}
				tempImage[nImageCnt].setPosition(txt.getIntArg(0), txt.getIntArg(1));
				tempImage[nImageCnt].setZ(z-=0.0001f);
				nImageCnt++;
			}
		}
	}
	
	private void procBtnNotification()
	{
		if(nNotificationID < 0)
		{
			return;
		}
		// Turns the id back into a button index (id 10 gives 0) and advances the main app by one
		// scene.
		nSelected		= nNotificationID - 10;
		Ctrl.theMainApp.nScene++;
		nNotificationID = -1;
	}
}
