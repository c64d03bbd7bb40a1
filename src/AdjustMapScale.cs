/*
 * Scales this object once at start by the stretch transform's x scale on all three axes, keeping
 * its proportions.
 */
using UnityEngine;

public class AdjustMapScale : MonoBehaviour
{
    public Transform stretch;
    // Use this for initialization
    void Start()
    {
        Vector3 temp = transform.localScale;
        transform.localScale = new Vector3(temp.x * stretch.localScale.x, temp.y * stretch.localScale.x, temp.z * stretch.localScale.x);
    }
}
