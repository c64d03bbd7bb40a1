/*
 * Counts down a 180 s race timer in FixedUpdate and shows it to one decimal. Reaching zero sets
 * gameoverValue to 2 and raises isCrash. "time_recovery" adds 15 s and pulses the label larger and
 * red for 0.3 s, then back.
 */
using UnityEngine;

public class TimeUI : MonoBehaviour {

	private UILabel time;
	private float timeValue;

	private Color defaultColor;

	void Awake(){
		GameEventHelper.dispatcher.addEventListener ("time_recovery", TimeRecovery);
	}

	void Start () {
		time = gameObject.GetComponent<UILabel> ();
		defaultColor = time.color;
		timeValue = 180f;
	}

	void Update () {
	}


	//移除监听
	void OnDestroy(){
		GameEventHelper.dispatcher.removeEventListener ("time_recovery", TimeRecovery);
	}

	void FixedUpdate(){
		if (timeValue > 0f) {
			timeValue -= Time.deltaTime;
			// Clamped to 0 and flagged once. After that the outer check stops the countdown until
			// a recovery adds time.
			if ( timeValue < 0f) {
				timeValue = 0f;
				GlobalVariable.gameoverValue = 2;
				GlobalVariable.isCrash = true;
			}
			time.text = timeValue.ToString ("0.0");
		}
	}

	//恢复游戏时间
	void TimeRecovery(GameEvent gameEvent){
		// A recovery after reaching zero starts the countdown again from 15 s.
		timeValue += 15f;
		StartAnim ();
	}

	void StartAnim(){
		TweenScale.Begin (gameObject, 0.3f, new Vector3(1.2f,1.2f,1f));
		TweenColor.Begin (time.gameObject, 0.3f, Color.red);
		// Tweens back to normal scale and the saved colour once the 0.3 s pulse ends.
		Invoke ("StopAnim", 0.3f);
	}

	void StopAnim(){
		TweenScale.Begin (gameObject, 0.3f, Vector3.one);
		TweenColor.Begin (time.gameObject, 0.3f, defaultColor);
	}
}
