/*
 * One choice in a drop group. Turning its toggle on applies the item through
 * GameData.IteamDataAnalysisXHQ, removes the group at index from DF.dropGroupList and redraws
 * DropSelectPanel. An id of 0 marks an empty slot and is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropItem : MonoBehaviour {
	public Toggle item;
	public Image bg;
	int itemID;
	int index;
	void Start () {
		item.onValueChanged.AddListener ((bool Value) => {
			if(Value){
				Debug.LogWarning(Value);
				if(itemID != 0){
					GameData.IteamDataAnalysisXHQ(itemID,true);
					DF.dropGroupList.RemoveAt(index);
					DropSelectPanel.Instance.UpdateDropSelectPanel();
				}
			}
		});
	}
	
	public void UpdateItemInfo (int id,int _index) {
		itemID = id;
		index = _index;
		if(id != 0){
			bg.sprite = ResManger.instance.LoadSprite( GameData.GetIteamIcon (id));
		}
	}
}
