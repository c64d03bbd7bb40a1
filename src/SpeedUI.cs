using UnityEngine;

public class SpeedUI : MonoBehaviour {

	private UILabel speed;

	void Start () {
		speed = gameObject.GetComponent<UILabel> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate(){
		// Shows the physics speed times 4, truncated toward zero, refreshed each physics step.
		speed.text = (int)(CarControl.currentSpeed*4) + "";
	}
}
