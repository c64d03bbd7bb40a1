/*
 * Once isCrash is true, the next Update shows the result panel and dispatches GameOverData with
 * this component as the sender. isShow keeps that from happening more than once.
 */
using UnityEngine;

/// <summary>
/// 结算界面：比赛结束时展示，并发送一次 GameOverData，由各个界面填入结算数据
/// </summary>
public class GameOverUI : MonoBehaviour {

	public GameObject panel;
	public UILabel suspect;
	public UILabel suspectMoney;
	private bool isShow;

	void Update () {
		if (GlobalVariable.isCrash && !isShow) {
			isShow = true;
			panel.SetActive (true);
			GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("GameOverData", null), this);
		}
	}
}
