/*
 * Shows the stage carousel. The selected stage sits centered at full size with the top depth,
 * while earlier stages fan out to the left and later ones to the right, tilted 60 degrees and
 * scaled to 0.8. Init places the cards instantly. Horizontal drags or the arrow buttons change
 * tempSceneIndex through BtnClick, which tweens the same layout in ItemAnim and shows either the
 * unlock button with its price or the play button. UnlockScene charges the stage's price in money
 * or gold and saves its unlocked flag, and PlayGame stores the chosen index and dispatches
 * homepage_skip.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class StageUI : MonoBehaviour
{
    #region
    //Stage.
    public GameObject[] stage;
    public GameObject leftBtn;
    public GameObject rightBtn;
    public GameObject unlockBtn;
    public GameObject playBtn;
    #endregion

    #region Contorls Var
    /// <summary>
    /// Depths step by minDepth (2), so each stage's Name and Lock children sit one above its sprite
    /// without reaching the next stage.
    /// </summary>
    private int minDepth = 2;
    /// <summary>
    /// positionX is the gap between side cards; leftStartPosition and rightStartPosition are the x
    /// positions of the card nearest the center on each side.
    /// </summary>
    private int positionX = 50;
    private int leftStartPosition = -250;
    private int rightStartPosition = 250;
    /// <summary>
    /// isMove blocks drag paging until ResetAnim runs; button clicks don't check it.
    /// </summary>
    private bool isMove = true;
    private Vector2 first = Vector2.zero;
    private Vector2 second = Vector2.zero;
    #endregion

    #region Initialize Method
    void Start()
    {
        tempSceneIndex = 0;
        Init();
    }

    /// <summary>
    /// tempSceneIndex is the stage in focus; it is copied to GlobalVariable.sceneIndex only by
    /// UnlockScene or PlayGame.
    /// </summary>
    private int tempSceneIndex;
    void Update()
    {
        
    }

    private void Init()
    {
        for (int index = 0; index < stage.Length; index++)
        {
            if (index < tempSceneIndex)
            {
                // Left cards: with tempSceneIndex 3, index 2 goes to x -250, index 1 to -300 and
                // index 0 to -350, so nearer cards sit closer to the center.
                stage[index].transform.localPosition = new Vector3(leftStartPosition - positionX * (tempSceneIndex - (index + 1)), 0, 150);
                stage[index].transform.localRotation = Quaternion.Euler(new Vector3(0, -60, 0));
                stage[index].transform.localScale = new Vector3(0.8f, 0.8f, 1);
                // Left depths rise with index (2, 4, 6 …), so the card nearest the center draws on
                // top.
                stage[index].GetComponent<UISprite>().depth = minDepth * (index + 1);
                stage[index].transform.Find("Name").GetComponent<UILabel>().depth = minDepth * (index + 1) + 1;
                stage[index].transform.Find("Lock").GetComponent<UISprite>().depth = minDepth * (index + 1) + 1;
            }
            else if (index == tempSceneIndex)
            {
                stage[index].transform.localPosition = Vector3.zero;
                stage[index].transform.localRotation = Quaternion.Euler(Vector3.zero);
                stage[index].transform.localScale = Vector3.one;
                // The centered card gets minDepth * stage.Length, above the side cards' highest
                // possible depth of minDepth * (stage.Length - 1) + 1.
                stage[index].GetComponent<UISprite>().depth = minDepth * stage.Length;
                stage[index].transform.Find("Name").GetComponent<UILabel>().depth = minDepth * stage.Length + 1;
                stage[index].transform.Find("Lock").GetComponent<UISprite>().depth = minDepth * stage.Length + 1;
            }
            else
            {
                // Right cards: with tempSceneIndex 0, index 1 goes to x 250 + 50 * 0 = 250 and
                // index 2 to 300. Depth falls with index, so the nearest right card is on top.
                stage[index].transform.localPosition = new Vector3(rightStartPosition + positionX * ((index - 1) - tempSceneIndex), 0, 150);
                stage[index].transform.localRotation = Quaternion.Euler(new Vector3(0, 60, 0));
                stage[index].transform.localScale = new Vector3(0.8f, 0.8f, 1);
                stage[index].GetComponent<UISprite>().depth = minDepth * (stage.Length - index);
                stage[index].transform.Find("Name").GetComponent<UILabel>().depth = minDepth * (stage.Length - index) + 1;
                stage[index].transform.Find("Lock").GetComponent<UISprite>().depth = minDepth * (stage.Length - index) + 1;
            }
        }

        // At either end only one arrow is switched off, and the other keeps its current state. The
        // upper bound 3 is fixed here and in OnGUI and BtnClick, whatever stage.Length is.
        if (tempSceneIndex <= 0)
        {
            leftBtn.SetActive(false);
        }
        else if (tempSceneIndex >= 3)
        {
            rightBtn.SetActive(false);
        }
        else
        {
            leftBtn.SetActive(true);
            rightBtn.SetActive(true);
        }
    }
    #endregion

    #region Gestures
    void OnGUI()
    {
        // Drags are ignored while a dialog is open.
        if (GlobalVariable.isDialogShow)
            return;

        if (Event.current.type == EventType.MouseDown)
        {
            first = Event.current.mousePosition;
        }
        if (Event.current.type == EventType.MouseDrag)
        {
            second = Event.current.mousePosition;
            // A leftward drag moves to the next stage (Right), and a rightward drag goes back.
            // Each MouseDrag event is compared with the previous one, so a single event must move
            // more than 20 pixels.
            if (second.x < first.x)
            {
                if (Mathf.Abs(second.x - first.x) > 20)
                {
                    // Only drags that start between a quarter and 1/1.4 of the screen height
                    // count; on a 1000-pixel-high screen that is y 250 to about 714.
                    if (first.y > (Screen.height / 4f) && first.y < (Screen.height / 1.4f))
                    {
                        if (isMove && tempSceneIndex < 3)
                        {
                            BtnClick(rightBtn);
                            isMove = false;
                        }
                    }
                }
            }

            if (second.x > first.x)
            {
                if (Mathf.Abs(second.x - first.x) > 20)
                {
                    if (first.y > (Screen.height / 4f) && first.y < (Screen.height / 1.4f))
                    {
                        if (isMove && tempSceneIndex > 0)
                        {
                            BtnClick(leftBtn);
                            isMove = false;
                        }
                    }
                }

            }
            first = second;
        }

        if (Event.current.type == EventType.MouseUp)
        {
            first = new Vector2(0, 0);
            second = new Vector2(0, 0);
        }
    }

    #endregion

    private void ChangeScene()
    {

    }

    public void BtnClick(GameObject obj)
    {
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "OK"), this);
        switch (obj.name)
        {
            case "Left":
                if (tempSceneIndex > 0)
                {
                    tempSceneIndex--;
                    if (tempSceneIndex == 0)
                    {
                        leftBtn.SetActive(false);
                    }                  
                }
                // ItemAnim runs even when the index could not move, which re-tweens the current
                // layout.
                ItemAnim();
                rightBtn.SetActive(true);
                break;
            case "Right":
                if (tempSceneIndex < 3)
                {
                    tempSceneIndex++;
                    if (tempSceneIndex == 3)
                    {
                        rightBtn.SetActive(false);
                    }
                }
                ItemAnim();
                leftBtn.SetActive(true);
                break;
        }

        // The unlocked flag is read from a key built from the SceneStatus name plus the index.
        // With nothing saved the stage counts as locked, and the unlock button shows the stage's
        // currency icon and price.
        bool isUnlock = GameData.GetBool(GameKey.SceneStatus.ToString() + tempSceneIndex, false);
        unlockBtn.SetActive(!isUnlock);
        // activeInHierarchy is false when a parent is inactive, and then the icon and label are
        // left unchanged.
        if (unlockBtn.activeInHierarchy)
        {
            unlockBtn.transform.Find("Icon").GetComponent<UISprite>().spriteName = (SceneConfig.scenePropertys[tempSceneIndex].unLockMoneyType == MoneyType.Dollar) ? "get_an_dollar" : "get_an_gold";
            unlockBtn.transform.Find("Label").GetComponent<UILabel>().text = "x" + SceneConfig.scenePropertys[tempSceneIndex].unLockPrice;
        }
        playBtn.SetActive(isUnlock);
    }

    public void UnlockScene()
    {
        // Both branches run the same steps in order: deduct the price, commit sceneIndex, save the
        // unlock flag, announce the balance change and stage_unlock, swap the buttons, then call
        // SetPlayerModel. A shortfall shows the lack dialog tagged Cash or Gold and changes
        // nothing.
        switch (SceneConfig.scenePropertys[tempSceneIndex].unLockMoneyType)
        {
            case MoneyType.Dollar:
                // Dollar stages are paid from player.money and gold stages from player.gold, and
                // an equal balance is enough; price 300 with money 300 leaves money 0.
                if (GlobalVariable.player.money >= SceneConfig.scenePropertys[tempSceneIndex].unLockPrice)
                {
                    GlobalVariable.player.money -= SceneConfig.scenePropertys[tempSceneIndex].unLockPrice;
                    GlobalVariable.sceneIndex = tempSceneIndex;
                    GameData.SetBool(GameKey.SceneStatus.ToString() + GlobalVariable.sceneIndex, true);
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("money_change", null), this);
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("stage_unlock", null), this);
                    unlockBtn.SetActive(false);
                    playBtn.SetActive(true);
                    GameDataManger.SetPlayerModel();
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "OK"), this);
                    UnlockStats(MoneyType.Dollar);
                }
                else
                {
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("show_dialog", "lack"), "Cash");
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "NoMoney"), this);
                }
                break;
            case MoneyType.Gold:
                if (GlobalVariable.player.gold >= SceneConfig.scenePropertys[tempSceneIndex].unLockPrice)
                {
                    GlobalVariable.player.gold -= SceneConfig.scenePropertys[tempSceneIndex].unLockPrice;
                    GlobalVariable.sceneIndex = tempSceneIndex;
                    GameData.SetBool(GameKey.SceneStatus.ToString() + GlobalVariable.sceneIndex, true);
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("gold_change", null), this);
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("stage_unlock", null), this);
                    unlockBtn.SetActive(false);
                    playBtn.SetActive(true);
                    GameDataManger.SetPlayerModel();
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "OK"), this);
                    UnlockStats(MoneyType.Gold);
                }
                else
                {
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("show_dialog", "lack"), "Gold");
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "NoMoney"), this);
                }
                break;
        }
    }

    public void PlayGame()
    {
        // Nothing here checks the unlock flag. Of the methods in this class, only BtnClick and
        // UnlockScene activate playBtn, and BtnClick does so only for an unlocked stage.
        GlobalVariable.sceneIndex = tempSceneIndex;
        GameDataManger.SetCurrentScene();
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("homepage_skip", "Play"), this);
    }

    //Item Anim
    private void ItemAnim()
    {
        for (int index = 0; index < stage.Length; index++)
        {
            if (index < tempSceneIndex)
            {
                // Uses the same targets as Init, reached by 0.5 s tweens. Depths change at once,
                // so the new front card draws on top as the motion starts.
                TweenPosition.Begin(stage[index], 0.5f, new Vector3(leftStartPosition - positionX * (tempSceneIndex - (index + 1)), 0, 150));
                TweenRotation.Begin(stage[index], 0.5f, Quaternion.Euler(new Vector3(0, -60, 0)));
                TweenScale.Begin(stage[index], 0.5f, new Vector3(0.8f, 0.8f,1));
                stage[index].GetComponent<UISprite>().depth = minDepth * (index + 1);
                stage[index].transform.Find("Name").GetComponent<UILabel>().depth = minDepth * (index + 1) + 1;
                stage[index].transform.Find("Lock").GetComponent<UISprite>().depth = minDepth * (index + 1) + 1;
            }
            else if (index == tempSceneIndex)
            {
                TweenPosition.Begin(stage[index], 0.5f, Vector3.zero);
                TweenRotation.Begin(stage[index], 0.5f, Quaternion.Euler(Vector3.zero));
                TweenScale.Begin(stage[index], 0.5f, Vector3.one);
                stage[index].GetComponent<UISprite>().depth = minDepth * stage.Length;
                stage[index].transform.Find("Name").GetComponent<UILabel>().depth = minDepth * stage.Length + 1;
                stage[index].transform.Find("Lock").GetComponent<UISprite>().depth = minDepth * stage.Length + 1;
            }
            else
            {
                TweenPosition.Begin(stage[index], 0.5f, new Vector3(rightStartPosition + positionX * ((index - 1) - tempSceneIndex), 0, 150));
                TweenRotation.Begin(stage[index], 0.5f, Quaternion.Euler(new Vector3(0, 60, 0)));
                TweenScale.Begin(stage[index], 0.5f, new Vector3(0.8f, 0.8f, 1));
                stage[index].GetComponent<UISprite>().depth = minDepth * (stage.Length - index);
                stage[index].transform.Find("Name").GetComponent<UILabel>().depth = minDepth * (stage.Length - index) + 1;
                stage[index].transform.Find("Lock").GetComponent<UISprite>().depth = minDepth * (stage.Length - index) + 1;
            }
        }

        // ResetAnim reopens drag paging after 0.4 s, before these 0.5 s tweens have finished.
        Invoke("ResetAnim", 0.4f);
    }

    private void ResetAnim()
    {
        isMove = true;
    }

    //Stats
    private void UnlockStats(MoneyType money)
    {
    }
}
