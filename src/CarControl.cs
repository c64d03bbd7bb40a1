using UnityEngine;

/// <summary>
/// The car on the road: drives forward along z, speeding up by the chosen car's acceleration to
/// its top speed, and keeps the position and speed that the race scripts read.
/// </summary>
public class CarControl : MonoBehaviour {

	public static Vector3 currentPosition;
	public static float currentSpeed;

	float maxSpeed;
	float acceleration;

	void Start () {
		// Base plus engine level times step, as CarAttrUI shows them.
		CarProperty property = CarConfig.carPropertys [GlobalVariable.carIndex];
		maxSpeed = property.maxSpeed + GlobalVariable.currentCarModel.engineLevel * property.upGradeSpeed;
		acceleration = property.acceleration + GlobalVariable.currentCarModel.engineLevel * property.upGradeAcceleration;
		currentSpeed = 0;
		currentPosition = transform.position;
	}

	void FixedUpdate () {
		currentSpeed = Mathf.Min (currentSpeed + acceleration * Time.deltaTime, maxSpeed);
		transform.position = transform.position + new Vector3 (0, 0, currentSpeed * Time.deltaTime);
		currentPosition = transform.position;
	}
}
