/*
 * Once at Start, shows the Chinese object when the localization language is "Chinese" and the
 * English object otherwise.
 */
using UnityEngine;

public class CarPortAttrLocation : MonoBehaviour {

	public GameObject cnObj;
	public GameObject enObj;

	void Start () {
		cnObj.SetActive (Localization.language == "Chinese");
		enObj.SetActive (Localization.language != "Chinese");
	}

	void Update () {
	
	}
}
