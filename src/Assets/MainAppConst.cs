public partial class MainApp
{
	/// <summary>
	/// Game state ids kept in MainApp.nGameState, where GameMain sets LOGO at start. The numbers
	/// jump from 13 to 20, so they are not contiguous.
	/// </summary>
	public const int GAMESTATE_LOGO				= 0;
	public const int GAMESTATE_TITLE			= 1;
	public const int GAMESTATE_MAIN_MENU		= 2;		// 타이틀에서 nScene 으로도 쓰인다 (출석 보너스)
	public const int GAMESTATE_OPTION			= 3;
	public const int GAMESTATE_SHOP				= 4;
	public const int GAMESTATE_INPUT_ID			= 5;
	public const int GAMESTATE_SLOT_MACHINE		= 6;
	public const int GAMESTATE_GAME_MAIN		= 7;
	public const int GAMESTATE_GAME_RESULT		= 8;
	public const int GAMESTATE_GOOGLE_POPUP		= 9;
	public const int GAMESTATE_ACHIVE_ICON		= 10;
	public const int GAMESTATE_CARD_SHOP		= 11;
	public const int GAMESTATE_CHARACTERSELECT	= 12;
	public const int GAMESTATE_LOADING			= 13;
	public const int GAMESTATE_SELECT_STAGE		= 20;
	public const int GAMESTATE_INGAME_MENU		= 21;
	public const int GAMESTATE_INGAME_RESULT	= 22;
	public const int GAMESTATE_IN_GAME_POPUP	= 23;
	public const int GAMESTATE_NETWORK_IN_GAME	= 24;
	public const int GAMESTATE_AGREEMENT		= 25;

	/// <summary>
	/// PROMPT_QUESTION is 4096, which is a single bit (1 &lt;&lt; 12), so it does not overlap any
	/// value below it.
	/// </summary>
	public const int NOPROMPT			= 0;
	public const int PROMPT_QUESTION	= 4096;

	/// <summary>
	/// Atlas ids, numbered from 1.
	/// </summary>
	public const int ATLAS_BACKIMAGE	= 1;
	public const int ATLAS_COMMON		= 2;

	/// <summary>
	/// Sub-state numbers kept as plain int constants, spaced by ten up to EN_MENU, with
	/// EN_RESULT_POPUP set apart at 700.
	/// </summary>
	public class eState
	{
		public const int EN_VOICE			= 10;
		public const int EN_PICTURELOT		= 20;
		public const int EN_MENU			= 30;
		public const int EN_RESULT_POPUP	= 700;
	}
}
