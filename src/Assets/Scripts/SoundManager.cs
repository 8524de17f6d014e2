/*
 * Loads every sound from Resources at construction and plays them. Background music uses one
 * looping AudioSource on the manager's own object. Each effect gets a child GameObject named by
 * its index, so playFX finds a clip by comparing child names with the SND_ constants. Volumes are
 * kept as percentages in volBGM and volFX and are divided by 100 whenever a sound starts or
 * flushSoundVolume runs.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class SoundManager : CustomObject {
	#region SoundType
	public const int SND_TITLE = 0;
	public const int SND_PLAY_BG = 1;
	public const int SND_BELL = 2;
	public const int SND_BUTTON = 3;
	public const int SND_CARDCHANGE = 4;
	public const int SND_CARDDEAL = 5;
	public const int SND_CARDGET = 6;
	public const int SND_LOSE = 7;
	public const int SND_MISS = 8;
	public const int SND_POPUP = 9;
	public const int SND_START = 10;
	public const int SND_WIN = 11;
	public const int SND_SLOT_COIN = 12;
	public const int SND_SLOT_MACHINE = 13;
	public const int SND_SLOT_JACKPOT = 14;
	public const int SND_START2 = 15;
	public const int SND_CLEAR = 16;
	public const int BGM_LOGO = SND_TITLE;
	#endregion
	/// <summary>
	/// Indexed by the SND_ constants; entries 0 and 1 both name the BGM clip.
	/// </summary>
	string[] strSoundFileName = {"BGM",  "BGM",  "Bell", "Button", "CardChange", "CardDeal", "CardGet", "LOSE", "Miss", "Popup", "Ready&Start", "WIN", "Slot_GetCoins", "Slotmachine", "Slot_Jackpot", "Ready&Start2", "Up&Clear"};
	public System.Text.StringBuilder strSoundNameBuilder = new StringBuilder(string.Empty);
	public AudioClip	bg_Sound;
	public SoundClip[]	soundClip;
	public AudioSource bgAudio;
	public int volBGM;
	public int volFX;

	int bgIdx = -1;

	/// <summary>
	/// Empties the shared builder so that each resource path starts from scratch.
	/// </summary>
	public void strSoundNameClear() {
		int nLength = strSoundNameBuilder.Length;
		strSoundNameBuilder.Remove(0, nLength);
	}

	public SoundManager () {
		setObject("soundMgr");	
		
		bgAudio = GetComponent<AudioSource>();
		bgAudio.volume = 1.0f;
		bgAudio.panLevel = 0.0f;
		bgAudio.pan = 0.0f;
		
		this.show();

		soundClip = new SoundClip[strSoundFileName.Length];

		int n = 0;

		strSoundNameClear();
		strSoundNameBuilder.Append("Sounds/").Append("BGM");
		// The background always uses Sounds/BGM, whatever index playBG later receives.
		bg_Sound = Resources.Load(strSoundNameBuilder.ToString()) as AudioClip;
		foreach (string strName in strSoundFileName) {
			strSoundNameClear();
			strSoundNameBuilder.Append("Sounds/").Append(strName);
			SoundClip clip = new SoundClip(n, strSoundNameBuilder.ToString());
			// The child name is the index as text, which playFX compares against.
			clip.obj.transform.name = n.ToString();
			clip.obj.transform.parent = obj.transform;
			n++;
		}
	}

	public void playBG(int idx)
	{
		try {	
			// Only a different index restarts playback; calling again with the current index
			// leaves the loop running.
			if(idx != bgIdx) {
		   		bgAudio.clip = bg_Sound;
		   		bgAudio.loop = true;
		   		bgIdx = idx;
		   		flushBGMVolume();
		   		bgAudio.Play();
		   	}
		}
		catch (System.NullReferenceException e) {
		}
	}

	public void flushBGMVolume()
	{
		// For example, volBGM 40 gives volume 0.4; the value is read from Ctrl.theSoundMgr.
		bgAudio.volume = Ctrl.theSoundMgr.volBGM / 100f;
	}

	public void flushSoundVolume()
	{
		bgAudio.volume = Ctrl.theSoundMgr.volBGM / 100f;
		foreach (Transform child in obj.transform) {
			child.gameObject.audio.volume = Ctrl.theSoundMgr.volFX / 100f;
		}

	}

	public void playFX(int idx)
	{
		try {
			// Every child whose name matches is restarted at the current effect volume.
			foreach (Transform child in obj.transform) {
				if(child.name == idx.ToString()) {
					child.gameObject.audio.volume = Ctrl.theSoundMgr.volFX / 100f;
					child.gameObject.audio.Play();
				}
			}
		}
		catch (System.NullReferenceException e) {
		}
	}

	public class SoundClip : CustomObject 
	{
		int idx;
		public SoundClip(int idx, string str) 
		{
			this.idx = idx;
			obj = new GameObject();
			obj.AddComponent<AudioSource>();

			AudioSource _audio = GetComponent<AudioSource>();
			_audio.clip = Resources.Load(str) as AudioClip;
			_audio.panLevel = 0.0f;
			_audio.pan = 0.0f;
			_audio.volume = 1.0f;	
		}
	}
}
