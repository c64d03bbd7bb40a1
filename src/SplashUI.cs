using UnityEngine;
public class SplashUI : MonoBehaviour {
	public GameObject setting;
	public GameObject test;
	void Start () {
	
	}

    void Update () {
	
	}
	
	void OnEnable() {
		
	}

	/// <summary>
	/// Routes a button press by the pressed object's name; each case sets GlobalVariable state
	/// and/or dispatches a GameEvent, and an unmatched name does nothing.
	/// </summary>
	public void BtnClick(GameObject obj)
	{
		switch(obj.name)
		{
			case "Share":
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("show_dialog","Share"),this);
				break;
			case "Start":
				// Newbies go straight to play in Newbie mode; others get multiModeValue 0 before
				// the same Carport screen that Multiplayer opens with value 1.
				if(GlobalVariable.isNewbie) {
					GameEventHelper.dispatcher.dispatchEvent(new GameEvent("homepage_skip","Play"),this);
					GlobalVariable.currentModel = GameModel.Newbie;

				} else {
					
					GlobalVariable.multiModeValue=0;
					GameEventHelper.dispatcher.dispatchEvent(new GameEvent("homepage_skip","Carport"),this);
				}
				break;
			case "Multiplayer":
				GlobalVariable.multiModeValue=1;
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("homepage_skip","Carport"),this);
				
				break;
			case "QuickStart":
				// Reuses the last chosen car; Casual mode opens the density dialog and flags quick
				// play, DoubleLine clears isFront, and any other mode sets isFront and goes to
				// play.
				GlobalVariable.carIndex =GlobalVariable.lastCarIndex;
				if(GlobalVariable.currentModel==GameModel.Casual){
						GameEventHelper.dispatcher.dispatchEvent(new GameEvent("show_dialog","density"),this);
					GlobalVariable.isQuickPlayFunny=true;

				}
				
				else {
				
					if(GlobalVariable.currentModel== GameModel.DoubleLine){
						GlobalVariable.isFront=false;
					} else {
						GlobalVariable.isFront=true;
					}
					
					GameEventHelper.dispatcher.dispatchEvent(new GameEvent("homepage_skip","Play"),this);

				}
				// Set after either branch, so quick start always leaves multiModeValue at 0.
				GlobalVariable.multiModeValue=0;

				break;
			case "Setting":
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound","OK"),this);
				setting.SetActive(true);
				break;
			case "MoreGame":
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound","OK"),this);
				Application.OpenURL("http://www.gamestudio.example/moregames/");
				break;
			case "FreeCoins":
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound","OK"),this);
				AdMobInterface.ShowVideoAD("FreeCoinsForSplash");
				
				break;
			case "Test":
			// Builds oilMode only when empty, so repeated presses add no duplicate entries.
			if(GlobalVariable.oilMode.Count <=0) {
				for(int i= 0;i<10;i++) {
					RankModel model = new RankModel();
					model.rank= (i+1)+"";
					// Scores fall from 10000, each 800 to 999 below the entry just added (the
					// integer Random.Range excludes its max), e.g. 10000, 9100, 8250.
					model.score = i==0 ? 10000 : GlobalVariable.oilMode[i-1].score-Random.Range(800,1000);
					model.user = "Guest"+(i+1);
					model.icon = "null";
					GlobalVariable.oilMode.Add(model);
				}
				GlobalVariable.meModel.score=0;
				GlobalVariable.meModel.user="Tester";
				GlobalVariable.meModel.icon="null";
			}
			// Runs on every press, even when the list already exists.
			GlobalVariable.player.gold=200000;

            GameDataManger.SetPlayerModel();
				break;
		}
		
	}
}
