/*
 * Opens and closes the store panel. A show_store event shows the dark background, registers Back
 * with BackEvent and scales the panel up over 0.3 s of unscaled time. CloseStore re-shows the
 * carport, mode and stage views and scales the panel down, and 0.3 s later Update calls Close,
 * which hides the background and unregisters Back.
 */
using UnityEngine;

public class StoreUI : MonoBehaviour
{
    public GameObject blackBg;
    public GameObject store;
    private bool isAnim;
    private float animTime;
    // Use this for initialization
    void Awake()
    {
        GameEventHelper.dispatcher.addEventListener("show_store", ShowStore);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(isAnim)
        {
            animTime -= Time.unscaledDeltaTime;
            if(animTime < 0)
            {
                Close();
                isAnim = false;
            }
        }
    }

    void OnDestroy()
    {
        GameEventHelper.dispatcher.removeEventListener("show_store", ShowStore);
    }

    void ShowStore(GameEvent gameEvent)
    {
        blackBg.SetActive(true);
        BackEvent.Register(Back);
        TweenScale.Begin(store, 0.3f, Vector3.one).ignoreTimeScale = true;
    }

    public void CloseStore()
    {
        // isPaymentComplete is set true by ProductItemUI after a gold purchase. While it is false,
        // neither the close button nor the back key closes the store.
        if (!GlobalVariable.isPaymentComplete)
            return;
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_show", null), this);
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("mode_show", null), this);
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("stage_show", null), this);
        TweenScale.Begin(store, 0.3f, Vector3.zero).ignoreTimeScale = true;
        isAnim = true;
        animTime = 0.3f;
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "Cancel"), this);
    }

    private void Close()
    {
        blackBg.SetActive(false);
        BackEvent.UnRegister(Back);
    }

    private void Back()
    {
        if (!GlobalVariable.isPaymentComplete)
            return;
        CloseStore();
    }
}
