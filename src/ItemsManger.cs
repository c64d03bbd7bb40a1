/*
 * Spawns pickups 300 units ahead of the player car on two separate timers, one for oil and health
 * items and one for gold. FixedUpdate counts both timers down. When a timer runs out, it spawns an
 * object in a random lane and resets that timer.
 */
using UnityEngine;

public class ItemsManger : MonoBehaviour {

    public GameObject smallOil;
    public GameObject bigOil;
    public GameObject hpBox;
    public GameObject gold;

    /// <summary>
    /// Lane X positions. Random.Range with int bounds excludes the upper bound, so each of the four
    /// lanes is equally likely.
    /// </summary>
    float[] itemX = new float[] { -3, -1, 1, 2.8f };

    float blockTime = Constant.ITEM_REFRESH_TIME;

    float goldTime = Constant.GOLD_REFRESH_TIME;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	}

    void FixedUpdate()
    {
        blockTime -= Time.deltaTime;
        goldTime -= Time.deltaTime;
        // The timer is reset to the full period rather than having the period added back, so any
        // time overshot below zero is dropped.
        if (blockTime < 0)
        {
            CreateItem();
            blockTime = Constant.ITEM_REFRESH_TIME;
        }

        if (goldTime < 0)
        {
            CreateGold();
            goldTime = Constant.GOLD_REFRESH_TIME;
        }
    }

    void CreateItem()
    {
        //%80创建小油桶
        int random = Random.Range(0, 100);
        // Range(0, 100) gives 0–99. Values 0–79 spawn small oil (80%), 80–89 a health box (10%),
        // and 90–99 big oil (10%). For example, 85 spawns hpBox.
        if (random < 80)
        {
            Instantiate(smallOil, new Vector3(itemX[Random.Range(0, itemX.Length)], 0.25f, CarControl.currentPosition.z + 300), Quaternion.Euler(new Vector3(-90, -180, 0)));
        }
        //%10创建医药箱
        else if (random >= 80 && random < 90)
        {
            Instantiate(hpBox, new Vector3(itemX[Random.Range(0, itemX.Length)], 0.25f, CarControl.currentPosition.z + 300), Quaternion.Euler(new Vector3(-90, -180, 0)));
        }
        //%10创建大油桶
        else
        {
            Instantiate(bigOil, new Vector3(itemX[Random.Range(0, itemX.Length)], 0.25f, CarControl.currentPosition.z + 300), Quaternion.Euler(new Vector3(-90, -180, 0)));
        }
    }

    void CreateGold()
    {
        // Gold is placed at y 0 with no rotation, unlike items, which sit at y 0.25 rotated -90 on
        // X.
        Instantiate(gold, new Vector3(itemX[Random.Range(0, itemX.Length)], 0, CarControl.currentPosition.z + 300), Quaternion.Euler(Vector3.zero));
    }
}
