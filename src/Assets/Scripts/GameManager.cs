/*
 * Base behaviour for scenes. It maps Unity's lifecycle and mouse input onto virtual hooks that
 * subclasses override. It sets up a logical screen 600 units high with a fixed aspect ratio. It
 * also creates the shared atlas, canvas and sound manager once, guarded by the static atlas being
 * null. Mouse positions are converted into that logical space with y growing downward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : UnityEngine.MonoBehaviour {

	public static int cx, cy;		
	public static int ASW, ASH;
    public static float xScale = 1;
    public static float yScale = 1;
    public static int nTextAreaXpos;
    public static int nTextAreaYpos;
    private bool bPrepare = false;
    public static UnityEngine.Random r = new UnityEngine.Random();

	private void Start() {
        Camera.main.orthographicSize = 300;     // 3:4에서 새로운 비율로 변경되면서 사이즈도 키움
        // The static atlas being null marks the first scene, so later scenes reuse the shared
        // graphics and sound objects.
        if(Image2D.staticAtlas == null) {
		    Image2D.staticAtlas = new exAtlas();
		    Image2D.nCurrentAtlasIndex = -1;

            Graphics2D.init();

            if(Ctrl.theSoundMgr == null) {
                Ctrl.theSoundMgr = new SoundManager();
            }
		}

		onStart();
	}
	
	private void Awake() {
		onAwake();
	}
	
	private bool bPressedMouse = false;
	public virtual void Update() {
		if(Input.GetMouseButtonDown(0)) {
            if(!bPressedMouse) {    // 최초 한 번만 불림
                bPressedMouse = true;
                // Maps to logical coordinates and flips y. For example, with ASH 600 and
                // Screen.height 1200, a mouse y of 300 gives 600-150=450.
                onPressed((int)(ASW*Input.mousePosition.x/Screen.width), (int)(ASH-ASH*Input.mousePosition.y/Screen.height));
            }
			// A new coroutine is started on every button-down. Each one keeps reporting drags
			// every frame until the button is let go.
			StartCoroutine("OnMouseCoroutine");
		} else if (Input.GetMouseButtonUp(0)) {
			onReleased((int)(ASW*Input.mousePosition.x/Screen.width), (int)(ASH-ASH*Input.mousePosition.y/Screen.height));
            bPressedMouse = false;
		}

		onDraw();	// 게임 로직과 그리기 로직 일원화
	}
	
	IEnumerator OnMouseCoroutine() {
		while (Input.GetMouseButton(0)) {
            onDragged((int)(ASW*Input.mousePosition.x/Screen.width), (int)(ASH-ASH*Input.mousePosition.y/Screen.height));
			yield return null;
		}
	}

	private void OnGUI() {
		onGUI();
	}
	
	public virtual void onAwake() {
	}
	
	public virtual void onStart() {
        if(!bPrepare) {     // 해상도 비율을 조정하면서 세로로 늘린 상황을 나타냄
            Camera.main.aspect = 1.7066667f;
		    // With orthographicSize 300, ASH is 600 and ASW is (int)(600*1.7066667)=1024, so
		    // cx=512 and cy=300.
		    ASH = (int)Camera.main.orthographicSize*2;
		    ASW = (int)(ASH * Camera.main.aspect);

		    cx = ASW/2;
		    cy = ASH/2;
            // xScale and yScale turn logical units into screen pixels.
            xScale = Screen.width*1.0f/ASW;
            yScale = Screen.height*1.0f/ASH;
            bPrepare = true;
        }
	}

    public bool isPrepared() {
        return bPrepare;
    }

	public virtual void onGUI() {
	}

	public virtual void onDraw() {
	}

	public virtual bool onPressed(int px, int py) { return false; }
	public virtual bool onDragged(int px, int py) { return false; }
	public virtual bool onReleased(int px, int py) { return false; }
}
