/*
 * Keeps a queue of three-item drop groups in DF.dropGroupList and shows them as rows under
 * selectTeamNode. A group leaves the queue when one of its items is taken: by clicking a DropItem,
 * by keys 1 to 3, by overflow past six groups, or by auto-get. Each change ends with
 * UpdateDropSelectPanel redrawing the rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropSelectPanel : MonoBehaviour {

	public Transform selectTeamNode;

	public static DropSelectPanel Instance;
	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		ClearSelectPanel ();

		Check按钮位置 ();
	}
	// Update is called once per frame
	void Update () {
		// Keys 1, 2 and 3, on the top row or keypad, take item 0, 1 or 2 of the oldest group. An
		// empty queue returns from Update, which skips the checks for the other keys that frame.
		if(Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1)){
			if(DF.dropGroupList.Count == 0){
				return;
			}
			GameData.IteamDataAnalysisXHQ(DF.dropGroupList[0][0],true);
			DF.dropGroupList.RemoveAt(0);
			UpdateDropSelectPanel();
		}
		if(Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2)){
			if(DF.dropGroupList.Count == 0){
				return;
			}
			GameData.IteamDataAnalysisXHQ(DF.dropGroupList[0][1],true);
			DF.dropGroupList.RemoveAt(0);
			UpdateDropSelectPanel();
		}
		if(Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3)){
			if(DF.dropGroupList.Count == 0){
				return;
			}
			GameData.IteamDataAnalysisXHQ(DF.dropGroupList[0][2],true);
			DF.dropGroupList.RemoveAt(0);
			UpdateDropSelectPanel();
		}
	}

	public void Check按钮位置(){
		// For example, at 2400x1000 the ratio 2.4 exceeds 1.8, so with DF.刘海偏移开关 on the panel
		// moves right by (2400 − 1800) / 4 = 150.
		float widthOften = (Screen.width - Screen.height * 1.8f) / 4;
		if (((float)Screen.width / (float)Screen.height > 1.8f) && DF.刘海偏移开关) {
			transform.GetComponent<RectTransform> ().anchoredPosition = new Vector2(widthOften, 0);
		} else {
			transform.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
		}
	}

	public void ClearSelectPanel(){
		DF.dropGroupList.Clear ();
		UpdateDropSelectPanel ();
	}

	public void AddNewDropGroup(int[] group){
		if (group != null) {
			// A null group, or one whose length is not 3, is ignored, but the panel still redraws.
			if(group.Length == 3){
				// With six groups already queued, the oldest is resolved with an index from
				// GetInt3Index before the new group is appended, so adding here never grows the
				// queue past six.
				if(DF.dropGroupList.Count >= 6){
					GameData.IteamDataAnalysisXHQ(DF.dropGroupList[0][ZendaNix.Utils.GetInt3Index()],true);
					DF.dropGroupList.RemoveAt(0);
				}
				DF.dropGroupList.Add(group);
				if(XHQDataInfoManger.Instance.isAutoGet){
					AutoGetDropGroup();
				}
			}
		}
		UpdateDropSelectPanel ();
	}

	void AutoGetDropGroup(){
		if (DF.dropGroupList.Count > 0) {
			foreach(int[] grop in DF.dropGroupList){
				// Auto-get resolves every queued group, each with an index from GetInt3Index, and
				// then clears the queue.
				GameData.IteamDataAnalysisXHQ(grop[ZendaNix.Utils.GetInt3Index()],true);
			}
			DF.dropGroupList.Clear();
			UpdateDropSelectPanel();
		}
	}

	public void UpdateDropSelectPanel(){
		if(DF.dropGroupList.Count > 0){
			selectTeamNode.gameObject.SetActive(true);
			for(int i=0;i<selectTeamNode.childCount;i++){
				Transform _child = selectTeamNode.GetChild(i);
				if(i < DF.dropGroupList.Count){
					_child.gameObject.SetActive(true);
					_child.GetComponent<DropSelectTeam>().UpdateDropItemList(DF.dropGroupList[i],i);
				}else{
					// Hidden rows get a new array of three zeros; DropItem ignores a click on an
					// id of 0 and keeps its old icon.
					_child.GetComponent<DropSelectTeam>().UpdateDropItemList(new int[3],i);
					_child.gameObject.SetActive(false);
				}
			}
		}else{
			selectTeamNode.gameObject.SetActive(false);
		}
	}
}
