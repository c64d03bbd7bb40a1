/*
 * Shows and sells armor (hp) upgrades for the car chosen by GlobalVariable.carIndex. It reads that
 * car's settings from CarConfig.carPropertys and the owned level from
 * GlobalVariable.currentCarModel. Init redraws the panel from that shared state. UpGrade charges
 * the configured currency, raises hpLevel, saves, redraws and broadcasts events. Every upgrade
 * panel in this group listens for carport_upgrade, so a purchase in any one of them makes all of
 * them redraw.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarUpdateDescArmorUI : MonoBehaviour {
	public GameObject upGrade; 
	public GameObject max;
	public UILabel hp; 
	public UILabel level; 
	public UILabel updateLv; 
	public UILabel updateHp; 
	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The listener is added in Awake and removed in OnDestroy, so it is registered only while the
	/// component exists.
	/// </summary>
	void Awake() {
		GameEventHelper.dispatcher.addEventListener ("carport_upgrade", UpData);
	}

	void OnDestroy() {
		GameEventHelper.dispatcher.removeEventListener ("carport_upgrade", UpData);
	}

	/// <summary>
	/// Runs on any carport_upgrade, including the one UpGrade dispatches, then announces the Hp
	/// attribute again.
	/// </summary>
	void UpData(GameEvent gameEvent){
		Init ();
		GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_attr","Hp"), this);
	}

	/// <summary>
	/// upGradeHpInc holds one price per step, so its length is the level cap. With four prices,
	/// levels 0 to 3 show the next price and level 4 shows the max marker. The price index is the
	/// current level.
	/// </summary>
	void Init(){
		if (GlobalVariable.currentCarModel.hpLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHpInc.Length) {
			upGrade.SetActive (true);
			max.SetActive (false);
			updateLv.enabled = true;
			updateHp.enabled = true;
			// Any currency other than Dollar gets the gold icon.
			upGrade.transform.Find ("Icon").GetComponent<UISprite> ().spriteName = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHpMoney == MoneyType.Dollar ? "get_an_dollar" : "get_an_gold";
			upGrade.transform.Find ("Money").GetComponent<UILabel> ().text = "x " + CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHpInc [GlobalVariable.currentCarModel.hpLevel];
			updateLv.text = (GlobalVariable.currentCarModel.hpLevel + 1) + "";
			// The bonus grows linearly with level: hpLevel 2 and upGradeHp 50 give +100 on the
			// current label and +150 on the next-level label.
			updateHp.text = "+" + (GlobalVariable.currentCarModel.hpLevel + 1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHp;
		} else {
			upGrade.SetActive (false);
			max.SetActive (true);
			updateLv.enabled = false;
			updateHp.enabled = false;
		}
		level.text = GlobalVariable.currentCarModel.hpLevel + "";
		hp.text = "+" + GlobalVariable.currentCarModel.hpLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHp;
	}

	//hp升级
	public void UpGrade(){
		// Charges the currency set for this car's armor. A value other than Dollar or Gold matches
		// no case, and nothing happens.
		switch(CarConfig.carPropertys[GlobalVariable.carIndex].upGradeHpMoney){
		case MoneyType.Dollar:  //dollar
			if(GlobalVariable.player.money >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeHpInc [GlobalVariable.currentCarModel.hpLevel]) {
				// The price is read at the current level before the level is raised, so the step
				// being bought is the one paid for.
				GlobalVariable.player.money -= CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHpInc [GlobalVariable.currentCarModel.hpLevel];

				// The level is raised before saving and before Init, so the stored model and the
				// redrawn labels both show the new level.
				GlobalVariable.currentCarModel.hpLevel++;
				GameDataManger.SetCurrentCarModel (); //升级保存到本地。 
				Init ();

				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_attr","Hp"), this);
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
			if(GlobalVariable.player.gold >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeHpInc[GlobalVariable.currentCarModel.hpLevel]){
				GlobalVariable.player.gold -= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeHpInc[GlobalVariable.currentCarModel.hpLevel];
				
				GlobalVariable.currentCarModel.hpLevel ++;
				GameDataManger.SetCurrentCarModel(); //升级保存到本地。  
				Init();
				
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_attr","Hp"), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("gold_change", null), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound","OK"), this);

				//给予升级统计
				UpGradeStats(MoneyType.Gold);
			}else{
				//弹窗提示钱不够；
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("show_dialog","lack"), "Gold");
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound","NoMoney"), this);
			}
			break;
		}
	}

	///20130702数据统计
	void UpGradeStats (MoneyType money){
		Dictionary<string, string> eventValues = new Dictionary<string, string>();
		// Records the upgraded part and the currency by its enum name, for example "Gold".
		eventValues.Add("UpGrade", "Armor");
		eventValues.Add("UnlockType", money.ToString());
	}
}
