/*
 * Pages a two-item product column up and down for one currency. Vertical drags that start inside
 * the column's horizontal band and move more than 20 pixels call BtnClick with the matching arrow
 * button. isMove then blocks more gestures until Update has counted down 0.4 seconds of unscaled
 * time. BtnClick keeps index within 0..1 and toggles the arrow buttons, and ItemAnim moves both
 * items together by 390 units.
 */
using UnityEngine;

public class ProductUI : MonoBehaviour
{
    public GameObject upBtn;
    public GameObject downBtn;
    public MoneyType type;
    private GameObject item1;
    private GameObject item2;
    //Gestures
    private Vector2 first = Vector2.zero;
    private Vector2 second = Vector2.zero;
    private bool isMove = true;
    /// <summary>
    /// index is 0 on the first page and 1 on the second; the gesture guards and BtnClick keep it in
    /// that range.
    /// </summary>
    private int index;
    private float moveTime = 0.4f;

    void Start()
    {
        // Child names depend on type: Dollar uses MoneyItem1/2, and any other type uses
        // GoldItem1/2.
        item1 = transform.Find((type == MoneyType.Dollar) ? "MoneyItem1" : "GoldItem1").gameObject;
        item2 = transform.Find((type == MoneyType.Dollar) ? "MoneyItem2" : "GoldItem2").gameObject;
    }

    void OnGUI()
    {
        if (Event.current.type == EventType.MouseDown)
        {
            first = Event.current.mousePosition;
        }
        if (Event.current.type == EventType.MouseDrag)
        {
            second = Event.current.mousePosition;
            // GUI coordinates grow downward, so second.y < first.y is an upward drag, which pages
            // down.
            if (second.y < first.y)
            {
                if (Mathf.Abs(second.y - first.y) > 20)
                {
                    // The Dollar column accepts x between width/5 and width/2, and the other
                    // column between width/2 and width/1.2; on a 1000-pixel screen that is 200–500
                    // versus 500–833.
                    if ((type == MoneyType.Dollar) ? (first.x < Screen.width / 2 && first.x > Screen.width / 5f) : (first.x > Screen.width / 2 && first.x < Screen.width / 1.2f))
                    {
                        if (isMove && index < 1)
                        {
                            BtnClick(downBtn);
                            isMove = false;
                        }
                    }
                }
            }

            if (second.y > first.y)
            {
                if (Mathf.Abs(second.y - first.y) > 20)
                {
                    if ((type == MoneyType.Dollar) ? (first.x < Screen.width / 2 && first.x > Screen.width / 5f) : (first.x > Screen.width / 2 && first.x < Screen.width / 1.2f))
                    {
                        if (isMove && index > 0)
                        {
                            BtnClick(upBtn);
                            isMove = false;
                        }
                    }
                }

            }
            // Each drag step is measured from the previous event, so a single event must move more
            // than 20 pixels to trigger a page.
            first = second;
        }
        if (Event.current.type == EventType.MouseUp)
        {
            first = new Vector2(0, 0);
            second = new Vector2(0, 0);
        }
    }

    void Update()
    {
        if (!isMove)
        {
            // The 0.4 s lock outlasts the 0.3 s tween, so a gesture page always starts after the
            // previous move has finished.
            moveTime -= Time.unscaledDeltaTime;
            if (moveTime < 0)
            {
                isMove = true;
                moveTime = 0.4f;
            }
        }
    }

    public void BtnClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "Up":
                if (index > 0)
                {
                    index--;
                    if (index == 0)
                    {
                        upBtn.SetActive(false);
                    }
                }
                ItemAnim(false);
                downBtn.SetActive(true);
                break;
            case "Down":
                if (index < 1)
                {
                    index++;
                    if (index == 1)
                    {
                        downBtn.SetActive(false);
                    }
                }
                ItemAnim(true);
                upBtn.SetActive(true);
                break;
        }
    }

    void ItemAnim(bool isUp)
    {
        if (isUp)
        {

            // Only y changes, by 390 from the current local position; x is forced to 0 and time
            // scale is ignored.
            TweenPosition.Begin(item1, 0.3f, new Vector3(0, item1.transform.localPosition.y + 390, 0)).ignoreTimeScale = true;
            TweenPosition.Begin(item2, 0.3f, new Vector3(0, item2.transform.localPosition.y + 390, 0)).ignoreTimeScale = true;
        }
        else
        {
            TweenPosition.Begin(item1, 0.3f, new Vector3(0, item1.transform.localPosition.y - 390, 0)).ignoreTimeScale = true;
            TweenPosition.Begin(item2, 0.3f, new Vector3(0, item2.transform.localPosition.y - 390, 0)).ignoreTimeScale = true;
        }
    }
}
