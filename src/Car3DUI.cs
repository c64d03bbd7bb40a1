/*
 * Lays out the garage car models in a row: cars below the selected index sit at `left`, the
 * selected one at `normal`, and higher ones at `right`. `tempCar` remembers which car is currently
 * shown. Choosing a car slides only two models: the new one to the centre and the old one off to a
 * side. The listeners are added in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class Car3DUI : MonoBehaviour {
	public GameObject[] car;
	private int tempCar;
	private Vector3 normal = new Vector3 (5240, 85, -588);
	/// <summary>
	/// `left` and `right` are `normal` shifted by 1000 units on x, one each way.
	/// </summary>
	private Vector3 left = new Vector3 (4240, 85, -588);
	private Vector3 right = new Vector3 (6240, 85, -588);
	void Awake(){
		GameEventHelper.dispatcher.addEventListener ("carport_choose", ChangeCar);
		GameEventHelper.dispatcher.addEventListener ("carport_buy_copcar", BuyCopCar);
	}

	void Start () {
		tempCar = GlobalVariable.carIndex;
		for (int i = 0; i < car.Length; i++) {
			if (i < GlobalVariable.carIndex) {
				car [i].transform.localPosition = left;
			}else if(i == GlobalVariable.carIndex){
				car [i].transform.localPosition = normal;
			}else {
				car [i].transform.localPosition = right;
			}
		}
	}

	//买了警车
	void BuyCopCar(GameEvent gameEvent){
		// Snaps every car to its slot without tweening, using the same rule as Start.
		tempCar = GlobalVariable.carIndex;
		for (int i = 0; i < car.Length; i++) {
			if (i < GlobalVariable.carIndex) {
				car [i].transform.localPosition = left;
			}else if(i == GlobalVariable.carIndex){
				car [i].transform.localPosition = normal;
			}else {
				car [i].transform.localPosition = right;
			}
		}
	}

	void Update () {
	
	}
	//移除监听
	void OnDestroy(){
		GameEventHelper.dispatcher.removeEventListener ("carport_choose", ChangeCar);
		GameEventHelper.dispatcher.removeEventListener ("carport_buy_copcar", BuyCopCar);
	}

	void ChangeCar(GameEvent gameEvent){
		TweenPosition.Begin (car [GlobalVariable.carIndex], 0.3f, normal);
		// Moving to a lower index sends the old car right. For example, going from car 2 to car 1
		// tweens car 2 to `right` and car 1 to `normal`.
		if (GlobalVariable.carIndex < tempCar) {
			TweenPosition.Begin (car [tempCar], 0.3f, right);
		} else {
			TweenPosition.Begin (car [tempCar], 0.3f, left);
		}
		// Recorded so the next choice knows which car to slide out.
		tempCar = GlobalVariable.carIndex;
	}
}
