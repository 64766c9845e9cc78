/*
 * Draws one slot of a group. A toggle on a slot with suo false while the group is WaitSure or Sure
 * opens the sibling SelectNode and has the owning MyCJGSample list backpack items for this slot
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCJGSampleIteam : MonoBehaviour {

	public int num;
	public Image suo;
	public Text zj;			
	public Text sx;			
	public int index;
	public Image icon;
	public Toggle select;
	public CjgSample info;
	Transform bpNode;


	public Transform sampleNode;
	public Image bg;
	public Sprite common;
	public Sprite hight;
	public Sprite top;
	void Start(){
		// Found by path three parents up, so the slot must sit at that depth below an object with
		// a SelectNode child.
		bpNode = transform.parent.parent.parent.Find("SelectNode");
		select.onValueChanged.AddListener (delegate(bool value) {
			bpNode.gameObject.SetActive(value);
			if(value)
				sampleNode.GetComponent<MyCJGSample>().UpdateBackPackNode(num);
		});
	}

	/// <summary>
	/// 更新藏经阁样本的道具栏
	/// </summary>
	/// <param name="_info">藏经格样式</param>
	/// <param name="btnType">藏经阁按钮状态</param>
	/// <param name="_sampleNode">空白格点击更新藏经阁背包</param>
	/// <param name="_index">样本组编号</param>
	/// <param name="_num">道具栏编号</param>
	public void UpdateMyCJGIteamInfo(CjgSample _info,BtnType btnType, Transform _sampleNode ,int _index, int _num){
		this.num = _num;
		this.info = _info;
		this.index = _index;
		// The toggle is reset before the new state is applied. Turning it off through the listener
		// hides the backpack node.
		select.isOn = false;
		sampleNode = _sampleNode;
		select.interactable = (!_info.suo && btnType == BtnType.WaitSure) || (!_info.suo && btnType == BtnType.Sure);
		suo.gameObject.SetActive (_info.suo);
		zj.gameObject.SetActive (_info.isZJ);
		icon.gameObject.SetActive (_info.iteam > 0);
		sx.gameObject.SetActive(_info.iteam > 0);
		if (_info.iteam > 0) {
			icon.sprite = ResManger.instance.LoadSprite (GameData.GetIteamIcon (_info.iteam));
		}
		bg.gameObject.SetActive(_info.iteam > 0);
		// A rarity outside 1 to 3, including that of an empty slot, keeps the previous background
		// sprite.
		switch (GameData.GetIteamRarity (_info.iteam)) {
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
		// Slot 0 of a group with no first item selects itself and fills the backpack list for it.
		if (num == 0 && DF.myCJGSamples [_index].cjgSamples [0].iteam == 0) {
			select.isOn = true;
			sampleNode.GetComponent<MyCJGSample> ().UpdateBackPackNode (num);
		}

	}
}
