/*
 * Shows a full-screen popup where the player sees their level, a photo or an animated loading
 * text, and the current ID, and can submit an ID. prepare adds four buttons whose notification
 * codes (20, 11, 999, 888) come back through the inherited nNotificationID, and it creates the
 * fonts once. It also clears the photo shared through MainApp. Each onPaint draws the popup and
 * then calls procBtnNotification, which turns a pending code into MainApp.nScene and clears it.
 * release destroys the fonts and sets the image cache to null, so onPaint must not run after it.
 */
using UnityEngine;

public class CtrlIDInput : CtrlScene
{
	private MSFont LevelFont;
	private MSFont IDFont;
	public MSFont EditFont;
	private MSFont IdRelationFont;
	private MSFont ImageLoadingFont;
	/// <summary>
	/// Holds the popup images that onPaint draws each frame; release sets it to null.
	/// </summary>
	private CacheImage ci = new CacheImage();
	/// <summary>
	/// NowTime adds up frame time between steps of the loading animation, and nLodingToggle picks
	/// how many dots are shown (0 to 3 means one to four dots).
	/// </summary>
	private float NowTime;
	private float nT;
	private int nLodingToggle;
	
	public string[] strShopBtn = new string[]
	{
		"1000",
		"2000",
		"5000",
		"10000",
		"30000"
	};

	public CtrlIDInput() 
	{
		LevelFont = null;
		IDFont = null;
		EditFont = null;
		ImageLoadingFont = null;
		IdRelationFont = null;
	}

	public override void prepare()
	{
		setBounds(0, 0, GameManager.ASW, GameManager.ASH);
		this.nLodingToggle = 0;
		// nBtnNo is 1 when the second button is made, so its code is 10 + 1 = 11.
		int nBtnNo = 0;
		CtrlButton ctrlButton = new CtrlButton(GameManager.cx - 20, GameManager.cy - 70, new Image2D(4, "button", true));
		ctrlButton.setNotify(new CtrlNotify(this, 20));
		addChild(ctrlButton);
		nBtnNo++;
		CtrlButton ctrlButton2 = new CtrlButton(GameManager.cx - 20, GameManager.cy + 20, new Image2D(4, "picture_select", true));
		ctrlButton2.setNotify(new CtrlNotify(this, 10 + nBtnNo));
		addChild(ctrlButton2);
		nBtnNo++;
		CtrlButton ctrlButton3 = new CtrlButton(GameManager.cx + 20, GameManager.cy + 84, new Image2D(4, "ok", true));
		ctrlButton3.setNotify(new CtrlNotify(this, 999));
		addChild(ctrlButton3);
		CtrlButton ctrlButton4 = new CtrlButton(GameManager.cx + 230, GameManager.cy - 164, new Image2D(4, "x", true));
		ctrlButton4.setNotify(new CtrlNotify(this, 888));
		addChild(ctrlButton4);
		// The level is read only here, and its text is placed here rather than in onPaint.
		if (this.LevelFont == null)
		{
			this.LevelFont = new MSFont("Level " + MainApp.getInstance.getMyLevel());
			this.LevelFont.setScale(new Vector2(1.3f, 1.3f));
			this.LevelFont.setColor(4294967040u);
			this.LevelFont.drawString(GameManager.cx - 144, GameManager.cy + 54, exPlane.Anchor.MidCenter);
		}
		if (this.IDFont == null)
		{
			this.IDFont = new MSFont(string.Empty);
			this.IDFont.setScale(new Vector2(1.5f, 1.5f));
			this.IDFont.setColor(uint.MaxValue);
		}
		if (this.IdRelationFont == null)
		{
			this.IdRelationFont = new MSFont(string.Empty);
			this.IdRelationFont.setScale(new Vector2(1.2f, 1.2f));
			this.IdRelationFont.setColor(uint.MaxValue);
		}
		if (this.ImageLoadingFont == null)
		{
			this.ImageLoadingFont = new MSFont(string.Empty);
			this.ImageLoadingFont.setScale(new Vector2(1.4f, 1.4f));
			this.ImageLoadingFont.setColor(uint.MaxValue);
		}
		// After the old photo is cleared, onPaint shows the loading text while
		// m_bMyImageDownLoading is set, until MainApp supplies a new imgPopupMyPhoto.
		MainApp.getInstance.imgMyPhotoTexture2D = null;
		if (MainApp.getInstance.imgPopupMyPhoto != null)
		{
			MainApp.getInstance.imgPopupMyPhoto.destroy();
			MainApp.getInstance.imgPopupMyPhoto = null;
		}
		Ctrl.theSoundMgr.playFX(SoundManager.SND_POPUP);
	}

	public override void release()
	{
		// Each font is destroyed only if it exists and is then set to null, so a font made lazily
		// in onPaint is also freed.
		removeAllChild();
		ci.release();
		ci = null;
		if (LevelFont != null)
		{
			LevelFont.destroy();
		}
		LevelFont = null;
		if (IDFont != null)
		{
			IDFont.destroy();
		}
		IDFont = null;
		if (ImageLoadingFont != null)
		{
			ImageLoadingFont.destroy();
		}
		ImageLoadingFont = null;
		if (EditFont != null)
		{
			EditFont.destroy();
		}
		EditFont = null;
		if (IdRelationFont != null)
		{
			IdRelationFont.destroy();
		}
		IdRelationFont = null;
	}

	public override void onPaint()
	{
		// Covers the whole screen from def.PAD_L before the popup art is drawn on top.
		Graphics2D.setColor(2147483648u);
		Graphics2D.fillRect(def.PAD_L, 0f, GameManager.ASW, GameManager.ASH);
		ci.draw(-1, "popup", GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter, true);
		ci.draw(4, "id_informaion", GameManager.cx, GameManager.cy - 144, exPlane.Anchor.MidCenter, true);
		ci.draw(4, "id_registration", GameManager.cx + 90, GameManager.cy - 90, exPlane.Anchor.MidCenter, true);
		ci.draw(4, "id_info_back", GameManager.cx - 140, GameManager.cy + 20, exPlane.Anchor.MidCenter, true);
		// Once the photo exists, the loading font is destroyed and set to null, so the loading
		// branch cannot run again while this popup is open.
		if (MainApp.getInstance.imgPopupMyPhoto != null)
		{
			if (ImageLoadingFont != null)
			{
				ImageLoadingFont.destroy();
			}
			ImageLoadingFont = null;
			MainApp.getInstance.imgPopupMyPhoto.draw(310f, 220f);
		}
		else if (MainApp.getInstance.m_bMyImageDownLoading && ImageLoadingFont != null)
		{
			// At about 60 frames per second deltaTime is about 0.0167, so NowTime passes 0.2 after
			// 13 frames and the dot count steps about every 0.22 s.
			nT = Time.deltaTime;
			NowTime += nT;
			if (NowTime > 0.2f)
			{
				NowTime = 0f;
				nLodingToggle++;
			}
			// Wraps the count after four dots, so the text cycles from "Loading." to "Loading...."
			// and starts again.
			if (nLodingToggle >= 4)
			{
				nLodingToggle = 0;
			}
			switch (nLodingToggle)
			{
			case 0:
				ImageLoadingFont.drawString("Loading.", GameManager.cx - 144 - 50, GameManager.cy - 16, exPlane.Anchor.MidLeft).setZ(Image2D.depth);
				break;
			case 1:
				ImageLoadingFont.drawString("Loading..", GameManager.cx - 144 - 50, GameManager.cy - 16, exPlane.Anchor.MidLeft).setZ(Image2D.depth);
				break;
			case 2:
				ImageLoadingFont.drawString("Loading...", GameManager.cx - 144 - 50, GameManager.cy - 16, exPlane.Anchor.MidLeft).setZ(Image2D.depth);
				break;
			case 3:
				ImageLoadingFont.drawString("Loading....", GameManager.cx - 144 - 50, GameManager.cy - 16, exPlane.Anchor.MidLeft).setZ(Image2D.depth);
				break;
			}
		}
		base.onPaint();
		// Text typed in MainApp.strIDText is shown before the ID stored in StageInfo, and the
		// stored ID is shown only when nothing has been typed.
		if (MainApp.getInstance.strIDText != string.Empty && IDFont != null)
		{
			IDFont.drawString(MainApp.getInstance.strIDText, GameManager.cx - 144, GameManager.cy + 104, exPlane.Anchor.MidCenter).setZ(Image2D.depth);
		}
		else if (StageInfo.getInstance.getMyID() != string.Empty && IDFont != null)
		{
			IDFont.drawString(StageInfo.getInstance.getMyID(), GameManager.cx - 144, GameManager.cy + 104, exPlane.Anchor.MidCenter).setZ(Image2D.depth);
		}
		// With no stored ID, the typed text is drawn here as well. EditFont is created on first
		// use in whichever branch runs, and both branches draw the same ID_INPUT label.
		if (StageInfo.getInstance.getMyID() == string.Empty)
		{
			IDFont.drawString(MainApp.getInstance.strIDText, GameManager.cx - 144, GameManager.cy + 104, exPlane.Anchor.MidCenter).setZ(Image2D.depth);
			if (EditFont == null)
			{
				EditFont = new MSFont(string.Empty);
				EditFont.setScale(new Vector2(1.5f, 1.5f));
				EditFont.setColor(uint.MaxValue);
			}
			EditFont.drawString(def.getString(defText.Type.ID_INPUT), GameManager.cx + 90, GameManager.cy - 46, exPlane.Anchor.MidCenter).setZ(Image2D.depth);
		}
		else
		{
			if (EditFont == null)
			{
				EditFont = new MSFont(string.Empty);
				EditFont.setScale(new Vector2(1.5f, 1.5f));
				EditFont.setColor(uint.MaxValue);
			}
			EditFont.drawString(def.getString(defText.Type.ID_INPUT), GameManager.cx + 90, GameManager.cy - 46, exPlane.Anchor.MidCenter).setZ(Image2D.depth);
		}
		if (IdRelationFont != null)
		{
			IdRelationFont.drawString(def.getString(defText.Type.ID_CAN_INPUT), GameManager.cx + 100, GameManager.cy - 6, exPlane.Anchor.MidCenter).setZ(Image2D.depth);
		}
		// Runs after drawing, so a code set during this frame takes effect at the end of the
		// frame.
		procBtnNotification();
	}

	private void procBtnNotification()
	{
		// -1 means that no button code is waiting.
		if (nNotificationID < 0)
		{
			return;
		}
		// 999 is the ok button, and code 12 is handled the same way.
		if (nNotificationID == 999 || nNotificationID == 12)
		{
			if (MainApp.getInstance.strIDText == string.Empty)
			{
				if (Locale.isKorea())
				{
					MainApp.getInstance.strRData[0] = def.getString(defText.Type.ID_NOT_INPUT_ERROR);
				}
				else
				{
					MainApp.getInstance.strRData[0] = def.getString(defText.Type.ID_NOT_INPUT_ERROR);
				}
				// With an empty ID, the error text goes into strRData[0] and question popup 300 is
				// loaded instead of submitting.
				MainApp.getInstance.LoadQuestion(300, 1);
			}
			else
			{
				// Otherwise a fill of colour 0 is drawn over the whole screen at Image2D.depth.
				Graphics2D.setZ(Image2D.depth);
				Graphics2D.setColor(0u);
				Graphics2D.fillRect(def.PAD_L, 0f, GameManager.ASW, GameManager.ASH);
			}
		}
		// Every pending code, including the empty-ID case, becomes the next scene number. Setting
		// it back to -1 keeps the same press from being handled twice.
		MainApp.getInstance.nScene = nNotificationID;
		nNotificationID = -1;
	}
}
