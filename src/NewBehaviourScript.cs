using UnityEngine;

/// <summary>
/// Empty behaviour; it has no fields and does nothing at runtime.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
