/*
 * On "GameStart", slides the four corner panels to their local origin over 0.4 s. It also scales
 * `btn` up, except in Multiplayer, and after 2 s dispatches "bgm_status" with "Play". On
 * "item_gold_add", it grants a small random amount of gold, saves the player data, and raises a
 * tip event.
 */
using UnityEngine;

public class StartGameModeUI : MonoBehaviour {

	public GameObject left;
	public GameObject right;
	public GameObject leftBottom;
	public GameObject rightBottom;

	public GameObject btn;

	//添加监听
	void Awake(){
		GameEventHelper.dispatcher.addEventListener ("GameStart", GameStart);
		GameEventHelper.dispatcher.addEventListener ("item_gold_add", AddGold);
	}

	void Start () {

	}


	void Update () {
	
	}

	void OnDestroy (){
		GameEventHelper.dispatcher.removeEventListener ("GameStart", GameStart);
		GameEventHelper.dispatcher.removeEventListener ("item_gold_add", AddGold);
	}

	void GameStart(GameEvent gameEvent){
		TweenPosition.Begin (left, 0.4f, Vector3.zero);
		TweenPosition.Begin (right, 0.4f, Vector3.zero);
		TweenPosition.Begin (leftBottom, 0.4f, Vector3.zero);
		TweenPosition.Begin (rightBottom, 0.4f, Vector3.zero);
		if (GlobalVariable.currentModel != GameModel.Multiplayer) {
			TweenScale.Begin (btn, 0.4f, Vector3.one);
		}
		Invoke ("PlayBgm", 2f);
	}

	//添加金币
	void AddGold(GameEvent gameEvent){
		// Random.Range with ints excludes the upper bound, so the value is 1 or 2.
		int value = Random.Range (1, 3);
		GlobalVariable.player.gold += value;
		// Saved right away so the gold survives even if the race is not finished.
		GameDataManger.SetPlayerModel ();
		// The amount is sent as the parameter, and "Gold" is the event target.
		GameEventHelper.dispatcher.dispatchEvent (new GameEvent("car_info_tips",value.ToString()), "Gold");
	}

	//播放背景音乐
	void PlayBgm(){
		GameEventHelper.dispatcher.dispatchEvent (new GameEvent("bgm_status","Play"), this);
	}
}
