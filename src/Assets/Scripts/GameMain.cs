/*
 * Passes the engine's frame callbacks on to the MainApp singleton. Awake prepares MainApp and
 * touches the Android plugin, start sets the logo state, each draw updates then paints, touches
 * return MainApp's handled flag, and quitting disconnects the network.
 */
using UnityEngine;

// 게임의 시작 : 1번 레벨에서 GameObject에 붙여 MainApp을 돌린다
public class GameMain : GameManager {

	public override void onAwake() {
		MainApp.getInstance.onAwake();
		AndroidManager android = AndroidManager.Instance;		// 플러그인의 응답을 받는다
	}

	public override void onStart() {
		base.onStart();
		MainApp.getInstance.nGameState = MainApp.GAMESTATE_LOGO;
	}

	public override void onDraw() {
		// Update runs before paint, so each frame draws the state its update just set.
		MainApp.getInstance.onUpdate();
		MainApp.getInstance.onPaint();
	}

	public override void onGUI() {
		MainApp.getInstance.onGUI();
	}

	public override bool onPressed(int px, int py) {
		return MainApp.getInstance.onPressed(px, py);
	}

	public override bool onDragged(int px, int py) {
		return MainApp.getInstance.onDragged(px, py);
	}

	public override bool onReleased(int px, int py) {
		return MainApp.getInstance.onReleased(px, py);
	}

	void OnApplicationQuit() {
		MainApp.net.Disconnect();
	}
}
