/*
 * Shows the selected car's five stats as labels and bars, and switches between the unlock button
 * and the start button. It refreshes at Start and on "carport_upgrade". Each stat is the config
 * base value plus the current level times the per-level increment. Engine level drives both speed
 * and acceleration, and tyre level drives brake. On "carport_attr" it fills an overlay sprite with
 * the next level's value for the named attribute, and "carport_attr_close" empties all overlays.
 */
using UnityEngine;

public class CarAttrUI : MonoBehaviour {

	public UILabel speed;
	public UILabel acceleration;
	public UILabel brake;
	public UILabel tank;
	public UILabel hp;
	public UIProgressBar speedbar;
	public UIProgressBar accelerationBar;
	public UIProgressBar brakeBar;
	public UIProgressBar tankBar;
	public UIProgressBar hpBar;
	public UISprite speedUpdate;
	public UISprite accelerationUpdate;
	public UISprite brakeUpdate;
	public UISprite tankUpdate;
	public UISprite hpUpdate;
	public GameObject unlockBtn;
	public GameObject startBtn;
	public GameObject freeGetBtn;

	float speedValue;
	float accelerationValue;
	float brakeValue;
	float tankValue;
	float hpValue;


	void Awake(){
		GameEventHelper.dispatcher.addEventListener ("carport_upgrade", UpGrade);
		GameEventHelper.dispatcher.addEventListener ("carport_attr", UpGradeAttr);
		GameEventHelper.dispatcher.addEventListener ("carport_attr_close", UpGradeAttrClose);
	}


	void Start () {
		Init ();
	}

	void Update () {
	}


	//移除监听
	void OnDestroy(){
		GameEventHelper.dispatcher.removeEventListener ("carport_upgrade", UpGrade);
		GameEventHelper.dispatcher.removeEventListener ("carport_attr", UpGradeAttr);
		GameEventHelper.dispatcher.removeEventListener ("carport_attr_close", UpGradeAttrClose);
	}

	//初始化参数
	void Init(){
		// Worked example: maxSpeed 20, engineLevel 2 and upGradeSpeed 3 give 26. The label then
		// shows 104 and the bar shows 26/80 = 0.325.
		speedValue = CarConfig.carPropertys [GlobalVariable.carIndex].maxSpeed + GlobalVariable.currentCarModel.engineLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeSpeed;
		accelerationValue = CarConfig.carPropertys [GlobalVariable.carIndex].acceleration + GlobalVariable.currentCarModel.engineLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeAcceleration;
		brakeValue = CarConfig.carPropertys [GlobalVariable.carIndex].deceleration + GlobalVariable.currentCarModel.tyreLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradedeceleration;
		tankValue = CarConfig.carPropertys [GlobalVariable.carIndex].oil + GlobalVariable.currentCarModel.oilLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOil;
		hpValue = CarConfig.carPropertys [GlobalVariable.carIndex].hp + GlobalVariable.currentCarModel.hpLevel * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHp;

		// Speed is shown times 4, the same factor SpeedUI applies to the live race speed.
		speed.text = speedValue * 4 + "";
		// CeilToInt rounds up, so an acceleration of 2.26 becomes 45.2 and shows as 46.
		acceleration.text =  Mathf.CeilToInt(accelerationValue * 20) + "";
		brake.text = Mathf.CeilToInt(brakeValue * 10) + "";
		tank.text = tankValue + "";
		hp.text = hpValue + "";

		// The divisors 80, 10, 10, 300 and 1500 are fixed scale maxima. UpGradeAttr uses the same
		// ones so each preview overlay lines up with its bar.
		speedbar.value = speedValue / 80;
		accelerationBar.value = accelerationValue / 10;
		brakeBar.value =  brakeValue  / 10;
		tankBar.value = tankValue  / 300;
		hpBar.value = hpValue  / 1500;

		// Status 0 means locked: the unlock button shows its price, and the icon is dollar when
		// unlockMoney is Dollar, gold otherwise.
		if (GlobalVariable.currentCarModel.status == 0) {
			unlockBtn.SetActive (true);
			startBtn.SetActive (false);
			// The price label reads "x" followed by the unlock price from the car's config.
			unlockBtn.transform.Find ("MoneyBg").Find ("Label").GetComponent<UILabel> ().text = "x" +CarConfig.carPropertys [GlobalVariable.carIndex].unlockPrice;
			unlockBtn.transform.Find ("MoneyBg").Find ("Icon").GetComponent<UISprite> ().spriteName = CarConfig.carPropertys [GlobalVariable.carIndex].unlockMoney == MoneyType.Dollar ?"get_an_dollar":"get_an_gold";
			// The free (ad) unlock is offered only when the selected car index is 1.
			freeGetBtn.SetActive (GlobalVariable.carIndex == 1);
		} else {
			unlockBtn.SetActive (false);
			startBtn.SetActive (true);
			freeGetBtn.SetActive (false);
		}
	}

	void UpGrade(GameEvent gameEvent){
		Init ();
	}

	//展示剩余可提标记
	void UpGradeAttr(GameEvent gameEvent){
		// The event parameter is compared as a string against "Hp", "Engin", "Tyres" or "Tank".
		// Any other value leaves the overlays unchanged.
		string carAttr = gameEvent.eventParams.ToString ();
		// A locked car shows no upgrade preview at all.
		if (GlobalVariable.currentCarModel.status == 0) {
			hpUpdate.fillAmount = 0;
			speedUpdate.fillAmount = 0;
			accelerationUpdate.fillAmount  = 0;
			brakeUpdate.fillAmount = 0;
			tankUpdate.fillAmount = 0;
		}else{
			switch (carAttr) {
			case "Hp":
				// A preview is drawn only while a further level exists, meaning the level is below
				// the count of upgrade steps. At the top level the overlay keeps whatever fill it
				// already had.
				if (GlobalVariable.currentCarModel.hpLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHpInc.Length) {
					// Uses level + 1 in the same formula as Init, so the overlay reaches exactly
					// where the bar will be after buying the upgrade.
					hpUpdate.fillAmount = (CarConfig.carPropertys [GlobalVariable.carIndex].hp + (GlobalVariable.currentCarModel.hpLevel+1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHp)/1500f;
				}
				break;
			case "Engin":
				if (GlobalVariable.currentCarModel.engineLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeEngineInc.Length) {
					// An engine upgrade previews two stats, speed and acceleration.
					speedUpdate.fillAmount = (CarConfig.carPropertys [GlobalVariable.carIndex].maxSpeed + (GlobalVariable.currentCarModel.engineLevel+1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeSpeed)/80f;
					accelerationUpdate.fillAmount = (CarConfig.carPropertys [GlobalVariable.carIndex].acceleration + (GlobalVariable.currentCarModel.engineLevel+1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeAcceleration) / 10f;
				}
				break;
			case "Tyres":
				if (GlobalVariable.currentCarModel.tyreLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeTyreInc.Length) {
					brakeUpdate.fillAmount = (CarConfig.carPropertys [GlobalVariable.carIndex].deceleration + (GlobalVariable.currentCarModel.tyreLevel+1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradedeceleration) / 10f;
				}
				break;
			case "Tank":
				if (GlobalVariable.currentCarModel.oilLevel < CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOilInc.Length) {
					tankUpdate.fillAmount = (CarConfig.carPropertys [GlobalVariable.carIndex].oil + (GlobalVariable.currentCarModel.oilLevel+1) * CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOil ) / 300f;
				}
				break;
			}
		}

	}

	//关闭升级预览
	void UpGradeAttrClose(GameEvent gameEvent){
		// Clears all five overlays, whichever one was shown.
		hpUpdate.fillAmount = 0;
		speedUpdate.fillAmount = 0;
		accelerationUpdate.fillAmount  = 0;
		brakeUpdate.fillAmount = 0;
		tankUpdate.fillAmount = 0;
	}
	//免费观看广告，解锁警车
	public void FreeUnlockCar(){
		// Plays the "OK" sound, then requests the video ad under the key "FreeCar". This method
		// does not change the car's status itself.
		GameEventHelper.dispatcher.dispatchEvent (new GameEvent("effect_sound","OK"), this);
		AdMobInterface.ShowVideoAD ("FreeCar");
	}
}
