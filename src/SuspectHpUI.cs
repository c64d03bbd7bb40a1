/*
 * Tracks a suspect's hp on a 0–100 scale and shows it as a bar and a percentage. "suspect_init"
 * resets hp to full, and "suspect_hp" subtracts integer damage. "GameOverData" writes a counter,
 * and that counter times 700, into the GameOverUI that raised the event.
 */
using UnityEngine;

public class SuspectHpUI : MonoBehaviour {

	private UIProgressBar hpProgress;
	private float hpValue;
	private float hpMax;
	private UILabel numValue;
	private int num;

	void Awake(){
		hpProgress = gameObject.GetComponent<UIProgressBar> ();
		numValue = transform.Find ("Label").GetComponent<UILabel> ();
		GameEventHelper.dispatcher.addEventListener ("suspect_hp", ReductionSuspectHp);
		GameEventHelper.dispatcher.addEventListener ("suspect_init", HpInit);
		GameEventHelper.dispatcher.addEventListener ("GameOverData", GameOver);
	}


	void Start () {
	}

	void Update () {

	}

	void Init(){
		hpMax = 100;
		hpValue = hpMax;
		numValue.text = "100%";
		hpProgress.value = 1;
	}

	void HpInit(GameEvent gameEvent){
		Init ();
	}

	//移除监听
	void OnDestroy(){
		GameEventHelper.dispatcher.removeEventListener ("suspect_hp", ReductionSuspectHp);
		GameEventHelper.dispatcher.removeEventListener ("suspect_init", HpInit);
		GameEventHelper.dispatcher.removeEventListener ("GameOverData", GameOver);
	}


	//减少嫌疑人血量
	void ReductionSuspectHp(GameEvent gameEvent){
		// The parameter must parse as an integer, otherwise int.Parse throws.
		int value = int.Parse (gameEvent.eventParams.ToString ());
		hpValue -= value;
		// hp is clamped at 0. `num` goes up on every damage event that leaves hp at or below 0,
		// until the next "suspect_init".
		if (hpValue <= 0) {
			hpValue = 0;
			num++;
		}
		hpProgress.value = hpValue / hpMax;
		// Example: 100 hp hit for 35 leaves 65, so the bar shows 0.65 and the label shows "65%".
		numValue.text = (int)(hpValue/hpMax*100) + "%";
	}

	//游戏结束
	void GameOver(GameEvent gameEvent){
		// The event target must be the GameOverUI that should receive the values.
		GameOverUI gameOverUI = gameEvent.target as GameOverUI;
		gameOverUI.suspect.text = num.ToString();
		// Example: a count of 3 shows 2100.
		gameOverUI.suspectMoney.text = Mathf.CeilToInt(int.Parse(gameOverUI.suspect.text)*700)+"";
	}
}
