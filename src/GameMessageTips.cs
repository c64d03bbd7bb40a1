/*
 * Shows a small pop-up with an icon and a "+amount" label on "game_message_tips" events, then
 * hides it. Each event scales the object to full size over 0.15 s and starts a 1.5 s countdown.
 * Update runs that countdown on unscaled time and, when it ends, squashes Y to 0 over 0.1 s. Both
 * tweens ignore time scale, so the pop-up still works while the game is paused. A new event
 * restarts the countdown.
 */
using UnityEngine;

public class GameMessageTips : MonoBehaviour {

    public UISprite icon;
    public UILabel number;

    float waitTime;
    bool isReady;
	// Use this for initialization
	void Awake () {
        GameEventHelper.dispatcher.addEventListener("game_message_tips", Tips);
	}
	
    void Start()
    {

    }

	// Update is called once per frame
	void Update () {
        if (isReady)
        {
            waitTime -= Time.unscaledDeltaTime;
            if (waitTime <= 0)
            {
                TweenScale tw = TweenScale.Begin(gameObject, 0.1f, new Vector3(1, 0, 1));
                tw.ignoreTimeScale = true;
                isReady = false;
            }
        }
	}

    void OnDestroy()
    {
        GameEventHelper.dispatcher.removeEventListener("game_message_tips", Tips);
    }

    void Tips(GameEvent gameEvent)
    {
        MessageEvent(gameEvent);
    }

    void MessageEvent(GameEvent gameEvent)
    {
        waitTime = 1.5f;
        isReady = true;
        TweenScale tw = TweenScale.Begin(gameObject, 0.15f, Vector3.one);
        tw.ignoreTimeScale = true;

        switch (gameEvent.target.ToString())
        {
            case "Gold":
                icon.spriteName = "store_jt_1";
                number.text = "+" + gameEvent.eventParams.ToString();
                break;
            case "Item":
                // The Item parameter must have the form "kind|amount". Kind "0" picks the first
                // icon and any other kind the second. For example, "0|5" shows game_sjdq and "+5".
                string[] array = gameEvent.eventParams.ToString().Split('|');
                if (array[0] == "0")
                {
                    icon.spriteName = "game_sjdq";
                }
                else
                {
                    icon.spriteName = "game_jjx";
                }
                number.text = "+" + array[1];
                break;
            default:
                break;
        }
    }
}
