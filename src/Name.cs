using UnityEngine;

public class Name : MonoBehaviour
{
    public GameObject obj;
    public Camera mUICamera;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs after Update so the label uses the target's final position for this frame. That
    /// position goes through the main camera to screen space, then back through the UI camera.
    /// </summary>
    void LateUpdate()
    {
        //开始进行坐标转换  
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(obj.transform.position);
        transform.position = mUICamera.ScreenToWorldPoint(screenPoint);
        transform.rotation = mUICamera.transform.rotation;
    }
}
