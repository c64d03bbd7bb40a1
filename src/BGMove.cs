using UnityEngine;

public class BGMove : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        // Stays 40 units ahead of the car along z, with x and height fixed.
        transform.position = new Vector3(0, 7.5f, CarControl.currentPosition.z + 40);
    }
}
