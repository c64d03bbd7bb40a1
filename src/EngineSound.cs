/*
 * Plays an engine sound whose pitch follows the car's speed. "engine_sound" events only switch
 * isStart on or off and pause or resume the source. FixedUpdate then sets the pitch on each
 * physics step, but only while the engine is started and sound is enabled.
 */
using UnityEngine;

public class EngineSound : MonoBehaviour
{

    public AudioSource engineSource;

    bool isPlay;

    float maxSpeed;

    bool isStart;

    // Use this for initialization
    void Start()
    {
        
        // Read once at Start for the selected car, so the speed ratio always uses that car's top
        // speed.
        maxSpeed = CarConfig.carPropertys[GlobalVariable.carIndex].maxSpeed;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        if (isStart && GlobalVariable.isSound)
        {

            float speed = CarControl.currentSpeed / maxSpeed;
            // Pitch runs from 0.6 at rest to 1.6 at top speed. For example, speed 50 with maxSpeed
            // 200 gives a ratio of 0.25 and a pitch of 0.85.
            engineSource.pitch = 0.6f + speed;
            // Play is started once after "Play" or "Replay"; isPlay is never reset here, so later
            // restarts go through the "Replay" branch.
            if (!isPlay)
            {
                engineSource.Stop();
                engineSource.Play();
                isPlay = true;
            }
        }
    }

    void OnEnable()
    {
        GameEventHelper.dispatcher.addEventListener("engine_sound", EngineSoundStatus);
    }

    void OnDisable()
    {
        GameEventHelper.dispatcher.removeEventListener("engine_sound", EngineSoundStatus);
    }

    void EngineSoundStatus(GameEvent gameEvent)
    {
        switch (gameEvent.eventParams.ToString())
        {
            case "Play":
                isStart = true;
                break;
            case "Pause":
                isStart = false;
                engineSource.Pause();
                break;
            case "Replay":
                isStart = true;
                // When sound is off, Replay only sets isStart. FixedUpdate's sound check then
                // keeps the engine silent.
                if (GlobalVariable.isSound)
                {
                    engineSource.Play();
                }
                break;
            default:
                break;
        }
    }
}
