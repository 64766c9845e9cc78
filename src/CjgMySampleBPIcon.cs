/*
 * Shows one item icon with a rarity frame in a selectable list. Turning the toggle on reveals a
 * button. Pressing it asks the MyCJGSample on the stored transform whether the item may go into
 * slot iconNum. If it may, the item is written into DF.myCJGSamples[index] at that slot, a HUD
 * message names it, the button hides and the sample panel refreshes and moves its selection right;
 * otherwise a refusal HUD text shows. UpdateIconInfo must run before a press, since it supplies
 * the transform and both indices.
 */
using UnityEngine;
using UnityEngine.UI;

public class CjgMySampleBPIcon : MonoBehaviour {

	public Image bg;
	public Image icon;
	public Toggle toggle;
	public Button btn;
    private int iteamID;
    private int index;
    private int iconNum;

	Transform CjgSample;

	public Sprite common;
	public Sprite hight;
	public Sprite top;

	// Use this for initialization
	void Start () {

		toggle.onValueChanged.AddListener ((bool value) => {
			btn.gameObject.SetActive(value);
		});

		btn.onClick.AddListener (() => {
			
			if(CjgSample.GetComponent<MyCJGSample>().CheckIconItemID(iconNum,iteamID)){
				
				DF.myCJGSamples[index].cjgSamples[iconNum].iteam = iteamID;
				GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(433) +"  << " +GameData.GetIteamName(iteamID) +" >> ");
				btn.gameObject.SetActive(false);
				toggle.isOn = false;
				MyCJGSample a = CjgSample.GetComponent<MyCJGSample>();
				a.UpdateSampleInfo();
				a.MoveRightSampleSelect();
			}else{
				GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(431) );
			}
            
        });
    }

    public void UpdateIconInfo (Transform _CjgSample,int _iteamID ,int _index,int _num)
    {
		CjgSample = _CjgSample;
		iconNum = _num;
		index = _index;
        iteamID = _iteamID;
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(_iteamID)); 
        // Turning the toggle off, once Start has added its listener, also hides the button, so a
        // reused icon starts unselected.
        toggle.isOn = false;
		// Rarity 1, 2 and 3 pick the common, hight and top frames; any other value leaves the
		// previous frame sprite in place.
		switch(GameData.GetIteamRarity(_iteamID)){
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
    }
}
