/*
 * Draws a row of level pips for one upgrade attribute of the selected car. Pips beyond the
 * attribute's number of upgrade steps are hidden. Each visible pip enables its "Value" sprite when
 * the current level is above the pip's index. It redraws at Start and on "carport_upgrade".
 */
using UnityEngine;

/// <summary>
/// Chooses which config array and which level field a row reads. Armor maps to the hp level and
/// Tank maps to the oil level.
/// </summary>
public enum CarAttr
{
	N2o,
	Armor,
	Engine,
	Tyre,
	Tank
}

public class CarPortLevelUI : MonoBehaviour {

	public GameObject[] level;
	public CarAttr type;
	void Awake(){
		GameEventHelper.dispatcher.addEventListener ("carport_upgrade", UpGrade);
	}

	void Start () {
		Init ();
	}

	void Update () {
	
	}

	//移除监听
	void OnDestroy(){
		GameEventHelper.dispatcher.removeEventListener ("carport_upgrade", UpGrade);
	}

	void UpGrade(GameEvent gameEvent){
		Init ();
	}

	void Init(){
		int num = 0;
		switch (type) {
		case CarAttr.N2o:
			// When n2oStatus is 0, the N2o row hides every pip.
			if (GlobalVariable.currentCarModel.n2oStatus == 0) {
				num = 0;
			} else {
				num = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeN2oInc.Length;
			}
			break;
		case CarAttr.Armor:
			num = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeHpInc.Length;
			break;
		case CarAttr.Engine:
			num = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeEngineInc.Length;
			break;
		case CarAttr.Tyre:
			num = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeTyreInc.Length;
			break;
		case CarAttr.Tank:
			num = CarConfig.carPropertys [GlobalVariable.carIndex].upGradeOilInc.Length;
			break;
		}
		// Example: Engine with 5 upgrade steps, engineLevel 2 and 6 pips. Pips 0 to 4 are shown,
		// pips 0 and 1 are filled, and pip 5 is hidden.
		for (int i = 0; i < level.Length; i++) {
			if (i < num) {
				level [i].SetActive (true);
				switch (type) {
				case CarAttr.N2o:
					if (GlobalVariable.currentCarModel.n2oLevel > i) {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = true;
					} else {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = false;
					}
					break;
				case CarAttr.Armor:
					if (GlobalVariable.currentCarModel.hpLevel > i) {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = true;
					} else {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = false;
					}
					break;
				case CarAttr.Engine:
					if (GlobalVariable.currentCarModel.engineLevel > i) {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = true;
					} else {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = false;
					}
					break;
				case CarAttr.Tyre:
					if (GlobalVariable.currentCarModel.tyreLevel > i) {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = true;
					} else {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = false;
					}
					break;
				case CarAttr.Tank:
					if (GlobalVariable.currentCarModel.oilLevel > i) {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = true;
					} else {
						level [i].transform.Find ("Value").GetComponent<UISprite> ().enabled = false;
					}
					break;
				}
			}else{
				// If there are more steps than pips, the extra steps simply have no pip.
				level [i].SetActive (false);
			}
		}
	}
}
