/*
 * Holds and shows one group of item slots, with its button state and a match result against net
 * samples. UpdateSampleInfo(num, info) binds a group; it then refreshes slot flags, may move
 * WaitSure to Sure, redraws the child MyCJGSampleIteam views, and sets the button. The sure button
 * then either opens a confirm box or asks CJGPanel for a lottery run. Several methods find the
 * group again in DF.myCJGSamples by indexID instead of writing through info.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CjgSample{

	public bool isHave;

	public bool suo;
	public bool isZJ;
	public int iteam;

}


public class MyCjgSampleGroup{
	public long indexID;
	public BtnType btnType;
	public List<CjgSample> cjgSamples = new List<CjgSample>();
	/// <summary>
	/// Each group starts with a result that is neither ZJ nor got, and an empty index list;
	/// NetResultCheckSample fills it in.
	/// </summary>
	public CheckSampleResul sampleResult = new CheckSampleResul{ isZJ = false ,isGet = false,indexList = new List<int>() };
}
public class CheckSampleResul{
	public bool isZJ;
	public bool isGet;
	public List<int> indexList = new List<int>();
}

public class MyCJGSample : MonoBehaviour {

	public Button up;
	public Button sureBtn;
	public Transform node;
	public Transform bpNode;

	public Transform bpShowNode;

	public GameObject sample_Object;

	public int index;
	public long indexID;

	MyCjgSampleGroup info;
	/// <summary>
	/// This is set on the first Get or NextTry press and is not cleared here. Later presses on this
	/// instance therefore return early and skip UpdateMyCJGSelect.
	/// </summary>
	bool isGetRunLotteryProcess = false;
	void Start(){
		sureBtn.onClick.AddListener (delegate {
			CheckSureBtnUseful();
		});
		up.onClick.AddListener (delegate {
			bpNode.gameObject.SetActive(false);
			CJGPanel.Instance.isTop = true;
		});
	}

	private void CheckSureBtnUseful(){
		BtnType btnType = info.btnType;
		switch (btnType) {
		case BtnType.Sure:
			// ids[0] carries index, and ids[1..] carry item IDs copied until the first empty slot,
			// leaving the rest 0. For example, items 101, 102, 0 give {index, 101, 102, 0, ...}.
			int[] ids = new int[14];
			for(int i = 0 ; i < info.cjgSamples.Count ; i++){
				if(info.cjgSamples[i].iteam > 0){
					ids[i+1] = info.cjgSamples[i].iteam;
				}else{
					break;
				}
			}
			ids[0] = index;
			GameManager.Instance.OpenMessageBox(CheckStrCJG(),80,1,"藏经阁",ids);
			break;
		case BtnType.Get :
			if(!isGetRunLotteryProcess){
				isGetRunLotteryProcess = true;
				CJGPanel.Instance.GetRunLottery(this.indexID);
			}else{
				return;
			}
			break;
		case BtnType.NextTry :
			if(!isGetRunLotteryProcess){
				isGetRunLotteryProcess = true;
				CJGPanel.Instance.GetRunLottery(this.indexID);
			}else{
				return;
			}
			break;
		default:
			GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(425));
			break;
		}
		CJGPanel.Instance.UpdateMyCJGSelect ();
	}


	/// <summary>
	/// Builds the confirm prompt: a localized header, one bracketed item name per line up to the
	/// first empty slot, and a closing localized phrase.
	/// </summary>
	public string CheckStrCJG(){
		string tip = Singleton<TextDataManger>.Instance.LocalLanguageDesc(836) +" : ";
		foreach (var item  in info.cjgSamples) {
			if(item.iteam != 0){
				tip += "\n [ "+ GameData.GetIteamName(item.iteam) + " ]  ";
			}else{
				break;
			}
		}
		tip += Singleton<TextDataManger>.Instance.LocalLanguageDesc(837) + " ? ";
		return tip;
	}

    /// <summary>
    /// 检查藏经阁样本配置状态
    /// </summary>
	public void CheckSampleInfo(){
		// A WaitSure group advances only when no slot with suo false is still empty. It then
		// becomes Sure in DF.myCJGSamples, and CJGPanel.isTop is set.
		if(info.btnType == BtnType.WaitSure){
			foreach(var item in info.cjgSamples){
				if(!item.suo && item.iteam == 0){
					return;
				}
			}
			foreach (var item in DF.myCJGSamples) {
				item.btnType = info.indexID == item.indexID ? BtnType.Sure : item.btnType;
			}
			CJGPanel.Instance.isTop = true;
		}
	}

	public void ChangeSuoNum(){
		foreach (var item in DF.myCJGSamples) {
			if(item.indexID == info.indexID){
				// Slots 6 to 12 follow the returned count: indices up to size get suo false, and
				// the rest get suo true and lose their item. For example, size 8 opens 6 to 8 and
				// clears 9 to 12; any size below 6 clears all seven.
				int size = CheckSampleNullItem(item.cjgSamples);
				for(int i = 6 ; i < 13 ; i ++){
					if(i <= size){
						item.cjgSamples[i].suo = false;
					}else{
						item.cjgSamples[i].suo = true;
						item.cjgSamples[i].iteam = 0;
					}
				}
				break;
			}
		}
	}

	public void MoveRightSampleSelect(){
		for (int i = 0; i < node.childCount; i++) {
			Transform t = node.GetChild (i);
			MyCJGSampleIteam tMyCJGSampleIteam = t.GetComponent<MyCJGSampleIteam> ();
			// Picks the first child slot that is empty with suo false. If no slot qualifies,
			// nothing is selected.
			if (tMyCJGSampleIteam.info.iteam == 0 && !tMyCJGSampleIteam.info.suo) {
				tMyCJGSampleIteam.select.isOn = true;
				break;
			}
		}
	}

	/// <summary>
	/// Collects the rarity of each filled slot from index 1 on, skipping slot 0. GameManager turns
	/// that list into the count that ChangeSuoNum uses.
	/// </summary>
	public  int CheckSampleNullItem(List<CjgSample> list){
		List<int> rarity = new List<int> ();
		for(int i = 1; i < list.Count;i++ ){
			if(list[i].iteam > 0){
				rarity.Add(GameData.GetIteamRarity(list[i].iteam));
			}
		}
		return GameManager.Instance.Get藏经阁个数By已选SkillId(rarity);
	}

	/// <summary>
	/// Rejects itemID when any slot with suo false holds it or an ID exactly 5 away. For example,
	/// 10 is rejected against 5, 10 or 15. UpdateBackPackNode hides rejected items.
	/// </summary>
	public bool CheckIconItemID(int itemID){
		foreach (var item in info.cjgSamples) {
			if(!item.suo){
				if(item.iteam == itemID || item.iteam == (itemID + 5) || item.iteam == (itemID - 5)){
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// At pos only an exact match rejects. Any other slot with suo false rejects IDs within 2, so
	/// 10 fails against 8 to 12.
	/// </summary>
	public bool CheckIconItemID(int pos,int itemID){
		for (int i = 0; i < info.cjgSamples.Count; i++) {
			CjgSample cjg = info.cjgSamples[i];
			if(!cjg.suo){
				if(i == pos){			
					if(cjg.iteam == itemID){
						return false;
					}
				}else{
				if(cjg.iteam == itemID || cjg.iteam == (itemID+1) || cjg.iteam == (itemID+2) || cjg.iteam == (itemID-1) || cjg.iteam == (itemID-2)){
					return false;
				}
				}
			}
		}
		return true;

	}

	/// <summary>
	/// 更新背包技能书栏
	/// </summary>
	/// <param name="_num">道具栏编号</param>
	public void UpdateBackPackNode(int _num){
		// Destroy is deferred to the end of the frame, so childCount stays constant during this
		// loop.
		for(int i = 0 ; i < bpShowNode.childCount; i++){
			Destroy(bpShowNode.GetChild(i).gameObject);
		}

		List<int> list = new List<int> ();
		// The outer loop orders items by rarity 1, 2, 3. Only type-1 items that pass
		// CheckIconItemID are kept, and Contains keeps each ID once.
		for (int i = 1; i < 4; i++) {
			foreach (var item in DF.bpItemDataDic) {
				if (!list.Contains (item.Value.iteamID) && GameData.GetIteamType(item.Value.iteamID) == 1 && GameData.GetIteamRarity(item.Value.iteamID) == i && CheckIconItemID(item.Value.iteamID)) {
					list.Add (item.Value.iteamID);
					continue;
				}
			}
		}
		foreach (var itemID in list) {
			GameObject o = Instantiate (sample_Object, bpShowNode);
			o.transform.SetParent (bpShowNode);
			o.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			o.transform.GetComponent<CjgMySampleBPIcon> ().UpdateIconInfo (transform, itemID, index,_num);
			o.GetComponent<Toggle> ().group = bpShowNode.GetComponent<ToggleGroup>();
		}
	}

	/// <summary>
	/// 检查样本确认按钮状态
	/// </summary>
	public void CheckBtnState(){
		// Sure, Get and NextTry are clickable only while DF.CJGTimeTog is true; every other listed
		// state disables the button.
		Text text = sureBtn.transform.Find ("Text").GetComponent<Text> ();
		switch (info.btnType) {
		case BtnType.WaitSure :
			text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(828);
			sureBtn.interactable = false;
			break;
		case BtnType.Sure :
			text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(829);
			sureBtn.interactable = DF.CJGTimeTog;
			break;
		case BtnType.waitKJ :
			text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(830);
			sureBtn.interactable = false;
			break;
		case BtnType.KjReward :
			text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(831);
			sureBtn.interactable = false;
			break;
		case BtnType.KjIng :
			text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(832);
			sureBtn.interactable = false;
			break;
		case BtnType.Get :
			text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(833);
			sureBtn.interactable = DF.CJGTimeTog;
			break;
		case BtnType.NextTry :
			text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(834);
			sureBtn.interactable = DF.CJGTimeTog;
			break;
		case BtnType.HadGet :
			text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(835);
			sureBtn.interactable = false;
			break;
		case BtnType.none:
			text.text = " ??? ";
			sureBtn.interactable = false;
			break;
		}
	}


	public void NetResultCheckSample(List<NetCjgSample> netlist, List<MyCjgSampleGroup> myList, int index){
		// Stops if either list is empty, if netlist[0] has no positive ID, or if myList[0]'s first
		// slot is empty.
		if (netlist.Count == 0 || netlist[0].iteamID <= 0 || myList.Count == 0 || myList[0].cjgSamples[0].iteam <= 0) {
			return;
		}
		myList [index].sampleResult.indexList.Clear ();

		int myIn0 = myList[index].cjgSamples[0].iteam;
		int netIn0 = netlist[0].iteamID;

		// A match means a difference within 2, or 5 to 7 either way. For example, net 20 matches
		// 18 to 22, 13 to 15 and 25 to 27; a match here alone makes the result ZJ.
		if (myIn0 == netIn0 || myIn0 == netIn0+1 || myIn0 == netIn0+2 || myIn0 == netIn0-2 || myIn0 == netIn0-1  ||
			myIn0 == netIn0+5 || myIn0 == netIn0+6 || myIn0 == netIn0+7 || myIn0 == netIn0-7 || myIn0 == netIn0-6 || myIn0 == netIn0-5) {
			myList [index].cjgSamples [0].isZJ = true;
			myList [index].sampleResult.isZJ = true;
			myList [index].sampleResult.indexList.Add (0);
		}
		// Each later net entry marks at most one slot from 1 on: the first non-empty, unmarked
		// slot that matches. indexList stops a slot from counting twice.
		for (int i = 1; i < netlist.Count; i++) {
			for(int j = 1 ; j < myList[index].cjgSamples.Count ; j ++){
				int myIn = myList[index].cjgSamples[j].iteam;
				int netIn = netlist[i].iteamID;
				if(myIn != 0 && netIn != 0 && !myList [index].sampleResult.indexList.Contains (j)){
					if (myIn == netIn || myIn == netIn+1 || myIn == netIn+2 || myIn == netIn-2 || myIn == netIn-1 ||
						myIn == netIn+5 || myIn == netIn+6 || myIn == netIn+7 || myIn == netIn-7 || myIn == netIn-6 || myIn == netIn-5) {
						myList [index].cjgSamples [j].isZJ = true;
						myList [index].sampleResult.indexList.Add (j);
						break;
					}
				}
			}
		}
		// Three or more matched indices, slot 0 included, also make the result ZJ.
		if (myList [index].sampleResult.indexList.Count >= 3) {
			myList [index].sampleResult.isZJ = true;
		} 
		UpdateSampleInfo ();
	}
		
	/// <summary>
	/// The matching group becomes Get when its result is ZJ and NextTry otherwise, and then the
	/// button is redrawn.
	/// </summary>
	public void CheckZJGetBtnState(){
		foreach (var item in DF.myCJGSamples) {
			if(item.indexID == info.indexID){
				if(item.sampleResult.isZJ){
					item.btnType = BtnType.Get;
				}else{
					item.btnType = BtnType.NextTry ;
				}
			}
		}
		CheckBtnState ();
	}

	public void UpdateSampleInfo(int num,MyCjgSampleGroup _info){
		this.index = num;
		this.indexID = _info.indexID;
		this.info = _info;
		UpdateSampleInfo ();
		// The backpack node is touched only when CJGPanel.isTop is false; it is then opened only
		// if slot 0 is empty.
		if(!CJGPanel.Instance.isTop)
			bpNode.gameObject.SetActive (_info.cjgSamples[0].iteam == 0);
	}

	public void UpdateSampleInfo(){
		// Slot flags must be updated before CheckSampleInfo counts empty slots with suo false, and
		// both must run before the children and the button read info.
		ChangeSuoNum ();
		CheckSampleInfo ();
		for (int i = 0; i < node.childCount; i++) {
			node.GetChild (i).GetComponent<MyCJGSampleIteam> ().UpdateMyCJGIteamInfo (info.cjgSamples [i], info.btnType, transform, index, i);
		}
		CheckBtnState ();
	}

}
