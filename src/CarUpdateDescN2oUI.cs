/*
 * Shows the nitrous (N2o) part of the selected car in one of three states: not installed,
 * upgradable, or at max level. Unlock installs it for a fixed price in money by setting n2oStatus
 * to 1. UpGrade then buys levels in the configured currency, and each level lengthens the boost
 * duration and shortens its cooldown. Both purchases save through GameDataManger, redraw through
 * Init and dispatch carport_upgrade, which every upgrade panel here listens for. Unlike the other
 * panels, this one dispatches no carport_attr event.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarUpdateDescN2oUI : MonoBehaviour {
	
	public GameObject upGrade; 
	public GameObject install; 
	public GameObject max; 
	public UILabel durtion;
	public UILabel cd; 
	public UILabel level; 
	public UILabel updateLv; 
	public UILabel updateCd; 
	public UILabel updateDurtion; 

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
	/// Only redraws; no attribute event follows.
	/// </summary>
	void UpData(GameEvent gameEvent){
		Init ();
	}
	
	void Init(){
		// n2oStatus 0 means not installed. Only the install button shows, priced at
		// n2oComponentPrice, and the next-level labels are disabled.
		if (GlobalVariable.currentCarModel.n2oStatus == 0){
			upGrade.SetActive (false);
			install.SetActive (true);
			max.SetActive (false);

			updateLv.enabled = false;
			updateCd.enabled = false;
			updateDurtion.enabled = false;
			// The install price is set without changing the Icon sprite, which matches Unlock
			// charging money only.
			install.transform.Find ("Money").GetComponent<UILabel> ().text = "x " + CarConfig.carPropertys[GlobalVariable.carIndex].n2oComponentPrice;
		}else if (GlobalVariable.currentCarModel.n2oLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oInc.Length) {
			upGrade.SetActive (true);
			install.SetActive (false);
			max.SetActive (false);
			upGrade.transform.Find ("Icon").GetComponent<UISprite> ().spriteName = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oMoney == MoneyType.Dollar ? "get_an_dollar" : "get_an_gold";
			upGrade.transform.Find ("Money").GetComponent<UILabel> ().text = "x " + CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oInc [GlobalVariable.currentCarModel.n2oLevel];
			updateLv.enabled = true;
			updateCd.enabled = true;
			updateDurtion.enabled = true;
			updateLv.text = (GlobalVariable.currentCarModel.n2oLevel + 1) + "";
			// Duration grows per level: n2oDuration 3, upGradeN2oDuration 0.5 and n2oLevel 2 give
			// a next value of 3 + 3 × 0.5 = 4.5.
			updateDurtion.text = CarConfig.carPropertys [GlobalVariable.carIndex].n2oDuration  + (GlobalVariable.currentCarModel.n2oLevel + 1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oDuration  + "";
			// Cooldown shrinks per level from the base n2oCD: n2oCD 10, upGradeN2oCDtime 1 and
			// n2oLevel 2 give a next value of 10 − 3 = 7.
			updateCd.text = CarConfig.carPropertys [GlobalVariable.carIndex].n2oCD  - (GlobalVariable.currentCarModel.n2oLevel + 1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oCDtime +"" ;
		} else {
			upGrade.SetActive (false);
			install.SetActive (false);
			max.SetActive (true);
			updateLv.enabled = false;
			updateCd.enabled = false;
			updateDurtion.enabled = false;
		}
		// These lines run in all three states, so the level, duration and cooldown show even
		// before installation, computed from the stored n2oLevel.
		level.text = GlobalVariable.currentCarModel.n2oLevel + "";
		durtion.text = CarConfig.carPropertys [GlobalVariable.carIndex].n2oDuration + GlobalVariable.currentCarModel.n2oLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oDuration + " s";
		cd.text = CarConfig.carPropertys [GlobalVariable.carIndex].n2oCD - GlobalVariable.currentCarModel.n2oLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oCDtime + " s";
	}

	//解锁Nos组件
	public void Unlock(){
		// Installation is always paid from player.money, whatever upGradeN2oMoney says.
		if(GlobalVariable.player.money >= CarConfig.carPropertys[GlobalVariable.carIndex].n2oComponentPrice) {
			GlobalVariable.player.money -= CarConfig.carPropertys [GlobalVariable.carIndex].n2oComponentPrice;
			
			// n2oStatus is set before saving and before Init, so Init switches the panel to the
			// upgrade state.
			GlobalVariable.currentCarModel.n2oStatus = 1;
			GameDataManger.SetCurrentCarModel (); //升级保存到本地。 
			Init ();
			
			GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_upgrade", null), this);
			// Only money_change is sent, because the install cost comes from money.
			GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("money_change", null), this);
			GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("effect_sound","OK"), this);
		}else{
			//弹窗提示钱不够；
			GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("show_dialog","lack"), "Cash");
			GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("effect_sound","NoMoney"), this);
		}
	}
	//Nos升级
	public void UpGrade(){
		// A money type other than Dollar or Gold matches no case, so the call does nothing.
		switch(CarConfig.carPropertys[GlobalVariable.carIndex].upGradeN2oMoney){
		case MoneyType.Dollar:  //dollar
			if(GlobalVariable.player.money >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeN2oInc [GlobalVariable.currentCarModel.n2oLevel]) {
				GlobalVariable.player.money -= CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oInc [GlobalVariable.currentCarModel.n2oLevel];
				
				// The price was read at the old level. The level is raised before saving and Init,
				// so both see the new value.
				GlobalVariable.currentCarModel.n2oLevel++;
				GameDataManger.SetCurrentCarModel (); //升级保存到本地。 
				Init ();
				
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_upgrade", null), this);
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
			if(GlobalVariable.player.gold >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeN2oInc[GlobalVariable.currentCarModel.n2oLevel]){
				GlobalVariable.player.gold -= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeN2oInc[GlobalVariable.currentCarModel.n2oLevel];
				
				GlobalVariable.currentCarModel.n2oLevel++;
				GameDataManger.SetCurrentCarModel(); //升级保存到本地。  
				Init();
				
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("gold_change", null), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound","OK"), this);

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
		// Records the part as "NOS" along with the currency's enum name.
		eventValues.Add("UpGrade", "NOS");
		eventValues.Add("UnlockType", money.ToString());
	}
}
