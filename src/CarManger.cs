using UnityEngine;

public class CarManger : MonoBehaviour
{
    public GameObject[] car;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Spawns the selected car prefab. In multiplayer it starts at x = multiplayerInitPositionX[3]
    /// with the prefab's rotation; otherwise it keeps the prefab's own pose.
    /// </summary>
    void Init()
    {
        if (GlobalVariable.currentModel != GameModel.Multiplayer)
        {
            Instantiate(car[GlobalVariable.carIndex]);
        }
        else
        {
            Instantiate(car[GlobalVariable.carIndex], new Vector3(GlobalVariable.multiplayerInitPositionX[3],0,0), car[GlobalVariable.carIndex].transform.rotation);
        }
    }
}
