/*
 * Shows and sells tyre upgrades for the selected car, each shown as a brake bonus. Init draws the
 * current and next brake values from tyreLevel and the car's CarConfig entry. UpGrade charges the
 * tyre's configured currency, raises tyreLevel, saves, redraws, and dispatches carport_upgrade,
 * carport_attr "Tyres" and a money or gold change. Because every upgrade panel here listens for
 * carport_upgrade, buying on any panel redraws this one too.
 */
using UnityEngine;
using System.Collections.Generic;


public class CarUpdateDescTyreUI : MonoBehaviour {

	public GameObject upGrade; 
	public GameObject max;
	public UILabel brake; 
	public UILabel level; 
	public UILabel updateLv; 
	public UILabel updateBrake; 

	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Awake() {
		GameEventHelper.dispatcher.addEventListener ("carport_upgrade", UpData);
	}
	
	void OnDestroy() {
		GameEventHelper.dispatcher.removeEventListener ("carport_upgrade", UpData);
	}
	
	/// <summary>
	/// Redraws and announces the attribute as "Tyres", also after this panel's own purchase.
	/// </summary>
	void UpData(GameEvent gameEvent){
		Init ();
		GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_attr","Tyres"), this);
	}
	
	void Init(){
		// The button shows while tyreLevel is below the number of prices in upGradeTyreInc. Once
		// tyreLevel reaches that count, the max marker replaces it.
		if (GlobalVariable.currentCarModel.tyreLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeTyreInc.Length) {
			upGrade.SetActive (true);
			max.SetActive (false);
			updateLv.enabled = true;
			updateBrake.enabled = true;
			// Any currency other than Dollar gets the gold icon.
			upGrade.transform.Find ("Icon").GetComponent<UISprite> ().spriteName = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeTyreMoney == MoneyType.Dollar ? "get_an_dollar" : "get_an_gold";
			upGrade.transform.Find ("Money").GetComponent<UILabel> ().text = "x " + CarConfig.carPropertys [GlobalVariable.carIndex].upGradeTyreInc [GlobalVariable.currentCarModel.tyreLevel];
			updateLv.text = (GlobalVariable.currentCarModel.tyreLevel + 1) + "";
			// The brake bonus is level × upGradedeceleration × 10, rounded up. With tyreLevel 1
			// and 0.25 the next level shows 2 × 0.25 × 10 = +5.
			updateBrake.text = "+" + Mathf.CeilToInt((GlobalVariable.currentCarModel.tyreLevel + 1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradedeceleration*10);
		} else {
			upGrade.SetActive (false);
			max.SetActive (true);
			updateLv.enabled = false;
			updateBrake.enabled = false;
		}
		level.text =  GlobalVariable.currentCarModel.tyreLevel + "";
		// Rounding up affects the current value: 1 × 0.25 × 10 = 2.5 shows as +3.
		brake.text = "+" + Mathf.CeilToInt(GlobalVariable.currentCarModel.tyreLevel * CarConfig.carPropertys[GlobalVariable.carIndex].upGradedeceleration*10);
	}
	
	//Tyre升级
	public void UpGrade(){
		// A money type other than Dollar or Gold matches no case, so the call does nothing.
		switch(CarConfig.carPropertys[GlobalVariable.carIndex].upGradeTyreMoney){
		case MoneyType.Dollar:  //dollar
			if(GlobalVariable.player.money >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeTyreInc [GlobalVariable.currentCarModel.tyreLevel]) {
				// The price is read at the old level, the same index Init used for the displayed
				// price.
				GlobalVariable.player.money -= CarConfig.carPropertys [GlobalVariable.carIndex].upGradeTyreInc [GlobalVariable.currentCarModel.tyreLevel];
				
				// Raised before SetCurrentCarModel and Init, so the saved model and the redraw use
				// the new level.
				GlobalVariable.currentCarModel.tyreLevel++;
				GameDataManger.SetCurrentCarModel (); //升级保存到本地。 
				Init ();
				
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_attr","Tyres"), this);
				// Only the spent balance is announced: money_change here, gold_change in the gold
				// branch.
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("money_change", null), this);
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("effect_sound","OK"), this);

				//给予升级统计
				UpGradeStats(MoneyType.Dollar);
			}else{
				//弹窗提示钱不够；
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("show_dialog","lack"), "Cash");
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("effect_sound","NoMoney"), this);
			}
			break;
		case MoneyType.Gold:  //gold
			if(GlobalVariable.player.gold >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeTyreInc[GlobalVariable.currentCarModel.tyreLevel]){
				GlobalVariable.player.gold -= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeTyreInc[GlobalVariable.currentCarModel.tyreLevel];
				
				GlobalVariable.currentCarModel.tyreLevel++;
				GameDataManger.SetCurrentCarModel(); //升级保存到本地。  
				Init();
				
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_attr","Tyres"), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("gold_change", null), this);
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("effect_sound","OK"), this);

				//给予升级统计
				UpGradeStats(MoneyType.Gold);
			}else{
				//弹窗提示钱不够；
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("show_dialog","lack"), "Gold");
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("effect_sound","NoMoney"), this);
			}
			break;
		}
	}

	///20130702数据统计
	void UpGradeStats (MoneyType money){
		Dictionary<string, string> eventValues = new Dictionary<string, string>();
		// Records the part as "Tyre" and the currency by its enum name.
		eventValues.Add("UpGrade", "Tyre");
		eventValues.Add("UnlockType", money.ToString());
	}
}
