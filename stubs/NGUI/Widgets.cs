// Stand-in for the NGUI widgets (UIWidget, UILabel, UISprite, UIProgressBar): they draw nothing
// and keep the state that the game's scripts set; ToString gives what the screen would show.
using System.Globalization;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public Color color = Color.white;

    protected string State()
    {
        return (enabled ? "" : " (off)") + (depth == 0 ? "" : " depth " + depth);
    }
}

public class UILabel : UIWidget
{
    public string text = "";

    public override string ToString()
    {
        return "UILabel \"" + text + "\"" + State() + (color.Equals(Color.white) ? "" : " " + color);
    }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1;

    public override string ToString()
    {
        return "UISprite " + spriteName + " fill " + fillAmount.ToString("0.###", CultureInfo.InvariantCulture) + State();
    }
}

public class UIProgressBar : MonoBehaviour
{
    public float value;

    public override string ToString()
    {
        return "UIProgressBar " + value.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
