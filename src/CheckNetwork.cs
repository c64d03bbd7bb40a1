using UnityEngine;

public class CheckNetwork : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// The first check runs 3 seconds after start, then once per second until the network is
		// found missing.
		InvokeRepeating("Check", 3.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 检测当前网络状态
    /// </summary>
    void Check()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameEventHelper.dispatcher.dispatchEvent(new GameEvent("show_dialog", "netError"), this);
            // Pausing with timeScale does not stop InvokeRepeating, so the repeat is cancelled to
            // show the dialog only once.
            Time.timeScale = 0;
            CancelInvoke("Check");
        }
    }
}
