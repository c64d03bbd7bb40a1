/*
 * Runs the pre-race intro. The camera animator plays for 4.2 s, then a countdown shows "Ready" and
 * then "Go" with sounds and scale tweens. Afterwards it sets Time.timeScale to 1, starts the
 * engine sound and, unless the player is a newbie, dispatches "GameStart" 0.5 s later. Timing uses
 * unscaled delta time and tweens ignore time scale, so the intro runs whatever the time scale is.
 */
using UnityEngine;

public class StartGameUI : MonoBehaviour {

	private UILabel text;
	public GameObject camera;
	private Animator cameraAnimator;

	public Vector3[] cameraPostion;
	public Vector3[] cameraRostion;
	private float cdTime = 2f;
	/// <summary>
	/// Phase counter: 1 means "Ready", 0 means "Go", and -1 means the countdown is finished.
	/// </summary>
	private int index = 1;
	private bool isAnim;
	private bool isAnimOut;
	private float cameraTime = 4.2f;
	private bool isStart;

	void Start () {
		text = this.GetComponent<UILabel> ();
		cameraAnimator = camera.GetComponent<Animator> ();
		cameraAnimator.SetBool ("IsStart", true);
	}

	void Update () {
		if (isStart) {
			cdTime -= Time.unscaledDeltaTime;
			// cdTime starts at 2, so "Ready" appears 1 s after the countdown begins. After each
			// reset to 1 the next text appears at once.
			if (!isAnim && cdTime <= 1f) {
				if (index > 0) {
					text.text = "Ready";
					GameEventHelper.dispatcher.dispatchEvent (new GameEvent("effect_sound","Ready"), this);
				} else {
					text.text = "Go";
					GameEventHelper.dispatcher.dispatchEvent (new GameEvent("effect_sound","Go"), this);
					// Camera following is enabled only at "Go".
					camera.GetComponent<SmoothFollow> ().enabled = true;
				}
				TweenScale.Begin (text.gameObject, 0.3f, Vector3.one).ignoreTimeScale = true;
				isAnim = true;
			}

			// From 0.3 s left, the text shrinks and slides to x = 340.
			if (!isAnimOut && cdTime <= 0.3f) {
				TweenScale.Begin (text.gameObject, 0.3f, Vector3.zero).ignoreTimeScale = true;
				TweenPosition.Begin (text.gameObject, 0.3f, new Vector3 (340, 0, 0)).ignoreTimeScale = true;
				isAnimOut = true;
			}


			if (cdTime < 0f) {
				// Brings the text back to the centre, undoing the slide-out, before the next phase
				// scales it in.
				text.transform.localPosition = Vector3.zero;
				// The extra 0.1 s gives the slide-out a brief pause before the next phase starts.
				if (cdTime < -0.1f) {
					index--;
					isAnim = false;
					isAnimOut = false;
					cdTime = 1f;
					if (index == -1) {
						isStart = false;
						Time.timeScale = 1;
						GameEventHelper.dispatcher.dispatchEvent (new GameEvent("engine_sound","Play"), this);
						if (!GlobalVariable.isNewbie) {
							Invoke ("ShowUI", 0.5f);
						}
					}
				}
			}
		} else {
			// Counts down only once. At zero, the countdown starts and the camera animator is
			// switched off.
			if (cameraTime > 0) {
				cameraTime -= Time.unscaledDeltaTime;
				if (cameraTime < 0f) {
					cameraTime = 0f;
					isStart = true;
					GameEventHelper.dispatcher.dispatchEvent (new GameEvent("effect_sound","EngineStart"), this);
					cameraAnimator.enabled = false;
				}
			}
		}
	}

	//展示游戏UI
	void ShowUI(){
		GameEventHelper.dispatcher.dispatchEvent (new GameEvent("GameStart", null), this);
	}
}
