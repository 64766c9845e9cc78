/*
 * Fills a tooltip for an item key and a count, after moving it to DF.MiniItemPosition.
 * UpdateInfoPanel always looks the key up in the item data. UpdateSuiJiInfoPanel writes fixed text
 * for keys 1 to 8 and sends any other key through that same lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniItemInfoSample : MonoBehaviour {

	public Text name;
	public Text info;
	public Text tip;
	public Text price;
	public Text count;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void UpdateInfoPanel(int key,int num){
		this.transform.position = DF.MiniItemPosition;

		IteamData idata = GameData.iteamDataManager.GetData(key);

		name.text = idata.Name;
		info.text = idata.Info;
		tip.text = GameData.GetBDState(key) ? "绑定" : "非绑定";
		// The price is scaled by the count; for example, a unit price of 50 with num 3 shows 150.
		price.text = (GameData.GetItemPrice (key)*num) + " 魔石";
		count.text = num.ToString ();
	}

	public void UpdateSuiJiInfoPanel(int key,int num){
		this.transform.position = DF.MiniItemPosition;

		// Keys 1 to 8 never reach the item table, so they need no IteamData entry. Only keys 3 to
		// 8 show a price, and that price is fixed and does not scale with num.
		switch (key) {
		case 1:
			name.text = "金币";
			info.text ="";
			tip.text = "";
			price.text = "";
			break;
		case 2:
			name.text = "魔石";
			info.text ="";
			tip.text = "";
			price.text = "";
			break;
		case 3:
			name.text = "随机普通技能书";
			info.text = "";
			tip.text = "";
			price.text = "3000 魔石";
			break;
		case 4:
			name.text = "随机高级技能书";
			info.text = "";
			tip.text = "";
			price.text = "30000 魔石";
			break;
		case 5:
			name.text = "随机极品技能书";
			info.text = "";
			tip.text = "";
			price.text = "400000 魔石";
			break;
		case 6:
			name.text = "随机普通道具";
			info.text = "";
			tip.text = "";
			price.text = "111 魔石";
			break;
		case 7:
			name.text = "随机高级道具";
			info.text = "";
			tip.text = "";
			price.text = "11111 魔石";
			break;
		case 8:
			name.text = "随机极品道具";
			info.text ="";
			tip.text = "";
			price.text = "111111 魔石";
			break;
		default:
			IteamData idata = GameData.iteamDataManager.GetData(key);
			name.text = idata.Name;
			info.text = idata.Info;
			tip.text = GameData.GetBDState(key) ? "绑定" : "非绑定";
			price.text = (GameData.GetItemPrice (key)*num) + " 魔石";
		break;
		}

		// This is set after the switch, so every branch, fixed ones included, shows num.
		count.text = num.ToString ();
	}		

}
