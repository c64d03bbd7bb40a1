/*
 * Plays short UI and gameplay sound effects when "effect_sound" events arrive, and the event's
 * parameter string picks the clip. The listener is only registered while the component is enabled,
 * so a disabled instance plays nothing. Each effect goes to an idle AudioSource from the pool. If
 * every source is busy, the first one is reused and its current sound is cut off.
 */
using UnityEngine;

public class EffectSoundManger : MonoBehaviour
{
    /// <summary>
    /// The pool must hold at least one source, because GetUnUsedSource falls back to index 0.
    /// </summary>
    public AudioSource[] effectSource;

    #region Clips

    //界面按钮点击
    public AudioClip btnOK;
    //车库中，确保购买时钱币不足时提示音
    public AudioClip btnNoMoney;
    //界面取消
    public AudioClip btnCancel;
    //play点击
    public AudioClip btnPlay;
    //车界面的unlock
    public AudioClip btnUnlcokCar;
    //商店购买钱币
    public AudioClip buyGold;
    //点击NOS按钮时的效果声音
    public AudioClip nosChange;
    //箭头的声音
    public AudioClip nosArrow;

    public AudioClip itemBox;

    public AudioClip itemTime;

    public AudioClip collision;

    public AudioClip warning;

    public AudioClip score;

    public AudioClip boom;

    public AudioClip engineStart;

    public AudioClip ready;

    public AudioClip go;
    
    public AudioClip cdSound;
    #endregion

    void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable keeps the dispatcher from calling
        // this component while it is disabled or after it is destroyed.
        GameEventHelper.dispatcher.addEventListener("effect_sound", PlayEffect);
    }

    void OnDisable()
    {
        GameEventHelper.dispatcher.removeEventListener("effect_sound", PlayEffect);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayEffect(GameEvent gameEvent)
    {
        //是否有声音，音效不受时间暂停的影响 pause时也可以听见音效
        if (GlobalVariable.isSound)
        {
            // A source is taken before the clip is known, so an unrecognised parameter still
            // claims one and ends up in the default branch with a null clip.
            AudioSource aSource = GetUnUsedSource();
            AudioClip clip = null;
            switch (gameEvent.eventParams.ToString())
            {
                case "OK":
                    clip = btnOK;
                    break;
                case "NoMoney":
                    clip = btnNoMoney;
                    break;
                case "Cancel":
                    clip = btnCancel;
                    break;
                case "Play":
                    clip = btnPlay;
                    break;
                case "UnlockCar":
                    clip = btnUnlcokCar;
                    break;
                case "StoreBuy":
                    clip = buyGold;
                    break;
                case "NOSChange":
                    clip = nosChange;
                    break;
                case "NOSLaunch":
                    clip = nosArrow;
                    break;
                case "HealthAndOil":
                    clip = itemBox;
                    break;
                case "Time":
                    clip = itemTime;
                    break;
                case "Collision":
                    clip = collision;
                    break;
                case "Tips":
                    clip = warning;
                    break;
                case "Score":
                    clip = score;
                    break;
                case "Boom":
                    clip = boom;
                    break;
                case "EngineStart":
                    clip = engineStart;
                    break;
                case "Ready":
                    clip = ready;
                    break;
                case "Go":
                    clip = go;
                    break;
                case "CdSound":
                    clip = cdSound;
                    break;
                default:
                    break;
            }
            // The clip is assigned just before Play, so the previous clip on a reused source is
            // replaced. With an unknown parameter, the clip assigned here is null.
            aSource.clip = clip;
            aSource.Play();
        }
    }

    /// <summary>
    /// Scans the pool in order and returns the first source that is not playing. For example, with
    /// three sources where 0 and 1 are busy, index 2 is returned.
    /// </summary>
    AudioSource GetUnUsedSource()
    {
        for (int i = 0; i < effectSource.Length; i++)
        {
            if (!effectSource[i].isPlaying)
                return effectSource[i];
        }
        return effectSource[0];
    }
}
