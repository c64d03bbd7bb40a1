using UnityEngine;

public class ControlModel : MonoBehaviour {

    public GameObject gravity;
    public GameObject touch;
		
    void Start()
    {
        // Exactly one of the two control schemes is active, chosen by GlobalVariable.isTouch.
        touch.SetActive(GlobalVariable.isTouch);
        gravity.SetActive(!GlobalVariable.isTouch);
    }
	
	// Update is called once per frame
	void Update () {
	}

}
