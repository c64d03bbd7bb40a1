/*
 * Turns "car_info_tips" events into floating HUD text. The event target chooses the HUDText
 * widget, the colour and the localized prefix, and the parameter supplies the amount. The listener
 * is added in Awake and removed in OnDestroy, so it stays registered for the object's whole
 * lifetime.
 */
using UnityEngine;

public class HudTextManger : MonoBehaviour {

    public HUDText hp;
    public HUDText oil;
    public HUDText message;
	// Use this for initialization
	void Awake()
    {
        GameEventHelper.dispatcher.addEventListener("car_info_tips", Tips);
    }
	
	void Start () {
	
	}

    void Update()
    {
    }

    void OnDestroy()
    {
        GameEventHelper.dispatcher.removeEventListener("car_info_tips", Tips);
    }

    void Tips(GameEvent gameEvent)
    {
        // Gold reuses the hp widget and Time reuses the oil widget. GameOver shows the parameter
        // text itself in red. Any other target is shown as its own text in green on the message
        // widget.
        switch (gameEvent.target.ToString())
        {
            case "HpAdd":
                hp.Add(Localization.Get("Game_hud_hp") + " + " + gameEvent.eventParams.ToString(), Color.green, 0);
                break;
            case "HpReduce":
                hp.Add(Localization.Get("Game_hud_hp") + " - " + gameEvent.eventParams.ToString(), Color.red, 0);
                break;
            case "OilAdd":
                oil.Add(Localization.Get("Game_hud_oil") + " + " + gameEvent.eventParams.ToString(), Color.yellow, 0);
                break;
            case "Time":
                oil.Add(Localization.Get("Game_hud_time") + " + " + gameEvent.eventParams.ToString(), Color.cyan, 0);
                break;
            case "Gold":
                hp.Add(Localization.Get("Game_hud_gold") + " + " + gameEvent.eventParams.ToString(), Color.yellow, 0);
                break;
            case "GameOver":
                message.Add(gameEvent.eventParams.ToString(), Color.red, 0);
                break;
            default:
                message.Add(gameEvent.target.ToString(), Color.green, 0);
                break;
        }
    }
}
