// Stand-in for the engine's standard follow camera script: the renderer is not here, so it only
// exists to be switched on at Go.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public override string ToString()
    {
        return "SmoothFollow" + (enabled ? " on" : " off");
    }
}
