/*
 * Shows and sells fuel tank (oil) upgrades for the selected car. Init draws the current and next
 * tank bonus from oilLevel and the car's CarConfig entry. UpGrade charges the tank's configured
 * currency, raises oilLevel, saves, redraws, and dispatches carport_upgrade, carport_attr "Tank"
 * and a money or gold change. Every upgrade panel here listens for carport_upgrade, so one
 * purchase redraws them all.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarUpdateDescTankUI : MonoBehaviour {

	public GameObject upGrade; 
	public GameObject max;
	public UILabel tank; 
	public UILabel level; 
	public UILabel updateLv; 
	public UILabel updateTank; 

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
	/// Redraws and announces the Tank attribute again. This also runs after this panel's own
	/// purchase, because the panel listens for the event it dispatches.
	/// </summary>
	void UpData(GameEvent gameEvent){
		Init ();
		GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_attr","Tank"), this);
	}
	
	void Init(){
		// The cap is upGradeOilInc.Length. With three prices, levels 0 to 2 can still upgrade, and
		// level 3 shows max with the next-level labels disabled.
		if (GlobalVariable.currentCarModel.oilLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOilInc.Length) {
			upGrade.SetActive (true);
			max.SetActive (false);
			updateLv.enabled = true;
			updateTank.enabled = true;
			// Any currency other than Dollar gets the gold icon.
			upGrade.transform.Find ("Icon").GetComponent<UISprite> ().spriteName = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOilMoney == MoneyType.Dollar ? "get_an_dollar" : "get_an_gold";
			upGrade.transform.Find ("Money").GetComponent<UILabel> ().text = "x " + CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOilInc [GlobalVariable.currentCarModel.oilLevel];
			updateLv.text = (GlobalVariable.currentCarModel.oilLevel + 1) + "";
			// The bonus is linear: oilLevel 1 and upGradeOil 20 give +20 now and +40 for the next
			// level.
			updateTank.text = "+" + (GlobalVariable.currentCarModel.oilLevel + 1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOil;
		} else {
			upGrade.SetActive (false);
			max.SetActive(true);
			updateLv.enabled = false;
			updateTank.enabled = false;
		}
		level.text =  GlobalVariable.currentCarModel.oilLevel + "";
		tank.text = "+" + GlobalVariable.currentCarModel.oilLevel * CarConfig.carPropertys[GlobalVariable.carIndex].upGradeOil;
	}
	
	//Tank升级
	public void UpGrade(){
		// A money type other than Dollar or Gold matches no case, so nothing is charged or raised.
		switch(CarConfig.carPropertys[GlobalVariable.carIndex].upGradeOilMoney){
		case MoneyType.Dollar:  //dollar
			if(GlobalVariable.player.money >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeOilInc [GlobalVariable.currentCarModel.oilLevel]) {
				// The price is taken at the current level before the increment below, so the
				// charge matches the price Init displayed.
				GlobalVariable.player.money -= CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOilInc [GlobalVariable.currentCarModel.oilLevel];
				
				// The level is raised before saving and Init, so both the stored model and the
				// labels reflect the purchase.
				GlobalVariable.currentCarModel.oilLevel++;
				GameDataManger.SetCurrentCarModel (); //升级保存到本地。 
				Init ();
				
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent (new GameEvent ("carport_attr","Tank"), this);
				// Dollar purchases send money_change; the gold branch sends gold_change instead.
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
			if(GlobalVariable.player.gold >= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeOilInc[GlobalVariable.currentCarModel.oilLevel]){
				GlobalVariable.player.gold -= CarConfig.carPropertys[GlobalVariable.carIndex].upGradeOilInc[GlobalVariable.currentCarModel.oilLevel];
				
				GlobalVariable.currentCarModel.oilLevel++;
				GameDataManger.SetCurrentCarModel(); //升级保存到本地。  
				Init();
				
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_upgrade", null), this);
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_attr","Tank"), this);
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
		// Records the part as "Tank" and the currency by its enum name.
		eventValues.Add("UpGrade", "Tank");
		eventValues.Add("UnlockType", money.ToString());
	}
}
