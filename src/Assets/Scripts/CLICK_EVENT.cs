/// <summary>
/// Holds button-event ids, a scene id and sound aliases that forward to SoundManager's numbers.
/// EXIT_GAME and CLICK_ALL_EVENTS are both 999, so the two compare equal.
/// </summary>
public enum CLICK_EVENT
{
	CLOSE24_BTN			= 10,
	SOUND_ON_BTN		= 11,
	RESTART_GAME		= 20,
	SLOT_ST_BTN			= 30,
	EXIT_GAME			= 999,
	CLICK_ALL_EVENTS	= 999,
}

public enum SCENE_MANAGE_NAME
{
	DAY_BONUS	= 1,
}

public class AUD
{
	public const int M_CLICK	= SoundManager.SND_POPUP;
	public const int SLOT_START	= SoundManager.SND_SLOT_MACHINE;
	public const int SLOT_STAR	= SoundManager.SND_SLOT_JACKPOT;
}
