/*
 * Raises two global difficulty counters on a timer. The first step comes after 30 seconds of
 * scaled frame time, and each later step after Constant.CAR_DENSITY_TIME seconds.
 */
using UnityEngine;

public class DifficultyManger : MonoBehaviour
{

    private float levelUpTime = 30;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        levelUpTime -= Time.deltaTime;

        //游戏难度随着时间提升
        if (levelUpTime < 0)
        {
            levelUpTime = Constant.CAR_DENSITY_TIME;
            LevelUp();
        }
    }

    void LevelUp()
    {
        //休闲模式下不难度提升，不影响到任务
        if (GlobalVariable.currentModel != GameModel.Casual)
        {
            //难度提升包括场景中的车的密度
            if (GlobalVariable.carCountLevel < 30)
            {
                GlobalVariable.carCountLevel++;
            }
        }
        //难度提升包包括场景中的车的转向概率，转向频率在游戏中控制
        if (GlobalVariable.carTurnDifficultyLevel < 15)
        {
            GlobalVariable.carTurnDifficultyLevel++;
        }
    }
}
