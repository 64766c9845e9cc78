/*
 * Shows one net sample's icon, tip and countdown. UpdateNetCJGSampleInfo stores the NetCjgSample
 * and draws it. Update runs its body about once a second and compares the time of day with 20:0
 * plus timeNode. Before that time it shows the time left; after it, it shows a fixed message and
 * drives CJGPanel while no item has arrived.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NetCjgSample {
	public bool isGetNetInfo;
	public int iteamID;
	public int timeNode;
	public bool hasWin;
}

public class NetCJGSample : MonoBehaviour {

	public Image icon;
	public Text tip;
	public Text time;

	NetCjgSample _info;

	int nodeMTime;
	int nodeHTime;
	int nowH;
	int nowM;
	int nowS;
	public Image bg;
	public Sprite common;
	public Sprite hight;
	public Sprite top;

	//Time loop
	private int nextSendTickCount = Environment.TickCount;
	private const int timeSpanMs = 1000;

	void Start(){
		nowH = DateTime.Now.Hour;
		nowM = DateTime.Now.Minute;
		nowS = DateTime.Now.Second;
	}

	void Update(){
		if(Environment.TickCount > this.nextSendTickCount){
			this.nextSendTickCount = Environment.TickCount + timeSpanMs;
			if (_info != null) {

				TimeSpan newTime = DateTime.Now.TimeOfDay;
				// For example, timeNode 5 parses as 20:05 today; the string forms this pattern
				// only for a single-digit timeNode.
				TimeSpan bindTime = DateTime.Parse("20:0"+_info.timeNode).TimeOfDay;
				TimeSpan endTime = DateTime.Parse("20:10").TimeOfDay;

				if (newTime > bindTime) {
					time.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(488) + " 20:0" + _info.timeNode + ":00  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(489);
					// Because this check repeats each second, both calls repeat until
					// DF.CJGNetInfos gets a positive ID for this node or 20:10 passes.
					if (DF.CJGNetInfos[_info.timeNode].iteamID <= 0 && newTime < endTime) {
						CJGPanel.Instance.ChangeKJING ();
						CJGPanel.Instance.GetKJLibrary();
					}
				} else {
					TimeSpan newT = DateTime.Now.Subtract(DateTime.Parse("20:0" + _info.timeNode));
					// The absolute parts of now minus the bind time give the time left. For
					// example, 19:58:30 against 20:05 shows 0:6:30.
					time.text = String.Format("{0}:{1}:{2}", Mathf.Abs(newT.Hours), Mathf.Abs(newT.Minutes), Mathf.Abs(newT.Seconds));
				}
			}
		}

    }


	public void UpdateNetCJGSampleInfo(NetCjgSample info){
		this._info = info;
		if(_info.timeNode == 0){
			tip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(486);
		}else{
			tip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(487);
		}
		if (info.iteamID > 0) {
			bg.gameObject.SetActive (true);
			icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(info.iteamID));
			switch (GameData.GetIteamRarity (info.iteamID)) {
			case 1:
				bg.sprite = common;
				break;
			case 2:
				bg.sprite = hight;
				break;
			case 3:
				bg.sprite = top;
				break;
			}
		} else {
			bg.gameObject.SetActive (false);
		}

		tip.gameObject.SetActive (!info.isGetNetInfo);
		time.gameObject.SetActive (true);
	}
}
