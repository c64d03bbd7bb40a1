/*
 * Shows and sells engine upgrades for the selected car; one engine level raises both top speed and
 * acceleration, each shown as a scaled bonus. Init rebuilds labels and buttons from CarConfig and
 * currentCarModel.engineLevel. UpGrade charges the engine's configured currency, raises
 * engineLevel, saves through GameDataManger, redraws, and dispatches carport_upgrade, carport_attr
 * "Engin" and a currency change event. The panel also redraws whenever any panel dispatches
 * carport_upgrade, its own purchases included.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarUpdateDescEngineUI : MonoBehaviour {

	public GameObject upGrade; 
	public GameObject max;
	public UILabel topSpeed; 
	public UILabel acceleration; 
	public UILabel level; 
	public UILabel updateLv; 
	public UILabel updateAcceleration; 
	public UILabel updateTopSpeed; 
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
	/// Redraws, then announces the engine attribute under the key "Engin"; carport_attr listeners
	/// receive that spelling.
	/// </summary>
	void UpData(GameEvent gameEvent){
		Init ();
		GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_attr","Engin"), this);
	}

	/// <summary>
	/// The upgrade button shows while engineLevel is below the number of configured prices. At that
	/// count the max marker replaces it, and the three next-level labels are disabled rather than
	/// deactivated.
	/// </summary>
	void Init(){
		if (GlobalVariable.currentCarModel.engineLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeEngineInc.Length) {
			upGrade.SetActive (true);
			max.SetActive (false);
			updateLv.enabled = true;
			updateAcceleration.enabled = true;
			updateTopSpeed.enabled = true;
			// Any currency other than Dollar gets the gold icon.
			upGrade.transform.Find ("Icon").GetComponent<UISprite> ().spriteName = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeEngineMoney == MoneyType.Dollar ? "get_an_dollar" : "get_an_gold";
			upGrade.transform.Find ("Money").GetComponent<UILabel> ().text = "x " + CarConfig.carPropertys [GlobalVariable.carIndex].upGradeEngineInc [GlobalVariable.currentCarModel.engineLevel];
			updateLv.text = (GlobalVariable.currentCarModel.engineLevel + 1) + "";
			// Next-level values use engineLevel + 1 in the same formulas as the current values
			// further down.
			updateTopSpeed.text = "+" + (GlobalVariable.currentCarModel.engineLevel + 1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeSpeed * 4;
			updateAcceleration.text = "+" + Mathf.CeilToInt((GlobalVariable.currentCarModel.engineLevel + 1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeAcceleration * 20);
		} else {
			upGrade.SetActive (false);
			max.SetActive (true);
			updateLv.enabled = false;
			updateAcceleration.enabled = false;
			updateTopSpeed.enabled = false;
		}
		level.text =  GlobalVariable.currentCarModel.engineLevel + "";
		// The top speed bonus is level × upGradeSpeed × 4: level 3 with upGradeSpeed 5 shows +60.
		topSpeed.text = "+" + GlobalVariable.currentCarModel.engineLevel * CarConfig.carPropertys[GlobalVariable.carIndex].upGradeSpeed * 4;
		// Acceleration is scaled by 20 and rounded up: level 2 with upGradeAcceleration 0.33 gives
		// 13.2, shown as +14.
		acceleration.text = "+" + Mathf.CeilToInt (GlobalVariable.currentCarModel.engineLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeAcceleration*20); 
	}
	
	//Engin升级
	public void UpGrade(){
		// Both branches follow the same flow. A money type other than Dollar or Gold matches no
		// case, so nothing is charged.
		switch(CarConfig.carPropertys[GlobalVariable.carIndex].upGradeEngineMoney){
		case MoneyType.Dollar:  //dollar
			if(GlobalVariable.player.money >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeEngineInc [GlobalVariable.currentCarModel.engineLevel]) {
				GlobalVariable.player.money -= CarConfig.carPropertys [GlobalVariable.carIndex].upGradeEngineInc [GlobalVariable.currentCarModel.engineLevel];
				
				// The price above is read at the old level. The level is raised before
				// SetCurrentCarModel and Init, so the save and the redraw both see the new level.
				GlobalVariable.currentCarModel.engineLevel++;
				GameDataManger.SetCurrentCarModel (); //升级保存到本地。 
				Init ();
				
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_attr","Engin"), this);
				// Dollar purchases announce money_change and gold purchases announce gold_change,
				// matching the balance that was reduced.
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
			if(GlobalVariable.player.gold >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeEngineInc[GlobalVariable.currentCarModel.engineLevel]){
				GlobalVariable.player.gold -= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeEngineInc[GlobalVariable.currentCarModel.engineLevel];
				
				GlobalVariable.currentCarModel.engineLevel++;
				GameDataManger.SetCurrentCarModel(); //升级保存到本地。  
				Init();
				
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_attr","Engin"), this);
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
		// Records the part as "Engine" and the currency by its enum name.
		eventValues.Add("UpGrade", "Engine");
		eventValues.Add("UnlockType", money.ToString());
	}

}
