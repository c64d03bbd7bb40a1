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
        Vector3 pos2 = Camera.main.WorldToScreenPoint(obj.transform.position);
        Vector3 t = mUICamera.ScreenToWorldPoint(pos2);
        transform.position = t;
        transform.rotation = mUICamera.transform.rotation;
    }
}
