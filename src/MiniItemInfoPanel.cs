/*
 * Shows a popup for the item whose ID and screen position are read from DF. Start fills it once
 * and wires the cancel button to close the popup through UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniItemInfoPanel : MonoBehaviour {

	public Button cancelBtn;
	public Image icon;

	public Text name;
	public Text info;
	public Text tip;
	public Text price;

	// Use this for initialization
	void Start () {
		UpdateInfoPanel ();
		cancelBtn.onClick.AddListener (delegate {
			UIManager.Instance.CloseUI(EnumUIType.MiniItemInfoPanel);
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void UpdateInfoPanel(){
		this.transform.position = DF.MiniItemPosition;

		// All shown data comes from DF.MiniItemID, so that value must be set before Start runs.
		IteamData idata = GameData.iteamDataManager.GetData(DF.MiniItemID);

		icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(DF.MiniItemID));
		name.text = idata.Name;
		info.text = idata.Info;
		// The tip label is shown only when GetBDState returns true for the item.
		tip.gameObject.SetActive(GameData.GetBDState(DF.MiniItemID));
		price.text = "价值 : " + GameData.GetItemPrice (DF.MiniItemID) + " 魔石";
	}

}
