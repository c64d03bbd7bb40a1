/*
 * Plays a coin-flying effect when a store purchase succeeds. On each store_buy_success event it
 * spawns one money object under this transform for each animVector entry. It tweens each object
 * from that entry to a fixed target and picks the dollar or gold sprite from the event's
 * MoneyType. The listener is added in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class MoneyChangeTipsUI : MonoBehaviour
{
    public Vector3[] animVector;
    public GameObject money;
    private MoneyType moneyType;
    // Use this for initialization
    void Awake()
    {
        GameEventHelper.dispatcher.addEventListener("store_buy_success", AnimStart);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        GameEventHelper.dispatcher.removeEventListener("store_buy_success", AnimStart);
    }

    void AnimStart(GameEvent gameEvent)
    {
        // eventParams must be a boxed MoneyType, or this cast throws.
        moneyType = (MoneyType)gameEvent.eventParams;
        for (int index = 0; index < animVector.Length; index++)
        {
            GameObject obj = Instantiate(money);
            obj.transform.parent = transform;
            obj.transform.localPosition = animVector[index];
            obj.GetComponent<TweenPosition>().from = animVector[index];
            // Dollar coins fly to (-210, 250, 0) and gold coins to (-380, 250, 0); any type other
            // than Dollar counts as gold.
            obj.GetComponent<TweenPosition>().to = (moneyType == MoneyType.Dollar) ? new Vector3(-210, 250, 0) : new Vector3(-380, 250, 0);
            obj.GetComponent<UISprite>().spriteName = (moneyType == MoneyType.Dollar) ? "get_an_dollar" : "get_an_gold";
        }
    }
}
