/*
 * Applies the town panel's skill-slot logic to a PlayerDataXhq value instead of DF.playerData:
 * data.variation 1 selects SkillNodeSP, any other value selects skillNode, and data.SkMaxNum sets
 * how many slots open. Selecting a skill here also opens the BackPackSysXHQ UI and closes the
 * others.
 */
using System.Collections.Generic;
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class TownSkillShowPanelXHQ : MonoBehaviour
{
	public Text Info;
	public static TownSkillShowPanelXHQ instance;

	public Transform skillNode;
	public Transform SkillNodeSP;

	public Sprite ys;
	public string 默认信息;
	// Start is called before the first frame update
	void Start()
	{
		// instance is assigned in Start, not Awake, so it stays null until Start has run.
		instance = this;
	}

	public void UpdateTowerSkillSolt(PlayerDataXhq data)
	{
		// Shows the chosen row and hides the other, locks every child, then unlocks the first
		// SkMaxNum with an off toggle, the ys sprite and id 0.
		if(data.variation==1){
				skillNode.gameObject.SetActive(false);
				SkillNodeSP.gameObject.SetActive(true);
				for (int i = 0; i < SkillNodeSP.childCount; i++)
				{
				SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>().suoBtn.gameObject.SetActive(true);
				SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>().skillTgl.gameObject.SetActive(false);
				}

				for (int i = 0; i < data.SkMaxNum; i++)
				{
					PanelSkillXHQ skill = SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>();
					skill.suoBtn.gameObject.SetActive(false);
					skill.skillTgl.gameObject.SetActive(true);
					skill.skillTgl.isOn = false;
					skill.skillTgl.image.sprite = ys;
					skill.id = 0;
				}
		}
		else
		{
		 skillNode.gameObject.SetActive(true); SkillNodeSP.gameObject.SetActive(false);
			for (int i = 0; i < skillNode.childCount; i++)
				{
				skillNode.GetChild(i).GetComponent<PanelSkillXHQ>().suoBtn.gameObject.SetActive(true);
				skillNode.GetChild(i).GetComponent<PanelSkillXHQ>().skillTgl.gameObject.SetActive(false);
				}

			for (int i = 0; i < data.SkMaxNum; i++)
			{
				PanelSkillXHQ skill = skillNode.GetChild(i).GetComponent<PanelSkillXHQ>();
				skill.suoBtn.gameObject.SetActive(false);
				skill.skillTgl.gameObject.SetActive(true);
				skill.skillTgl.isOn = false;
				skill.skillTgl.image.sprite = ys;
				skill.id = 0;
			}
		}
		
	}

	public void UpdatePanelInfo(PlayerDataXhq data, List<int> list)
	{
		if (list != null)
		{	
			// Row visibility is set here too, so the right row shows even without a prior
			// UpdateTowerSkillSolt call, though slot locks are not reset.
			SkillNodeSP.gameObject.SetActive(data.variation==1);
		    skillNode.gameObject.SetActive(!(data.variation==1));
			if(data.variation==1){
				for (int i = 0; i < SkillNodeSP.childCount; i++)
				{
					SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>().UpdateSkillInfo(-1);
				}
			}
			else
			{
				for (int i = 0; i < skillNode.childCount; i++)
				{
					skillNode.GetChild(i).GetComponent<PanelSkillXHQ>().UpdateSkillInfo(-1);
				}
			}
			

			int num = data.SkMaxNum;
			for (int i = 0; i < num; i++)
			{
				if (data.variation==1)
				{
				
					SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>().UpdateSkillInfo(0);
				}
				else
				{
					skillNode.GetChild(i).GetComponent<PanelSkillXHQ>().UpdateSkillInfo(0);
				}
			}

			// The fill count is the smaller of list.Count and SkMaxNum: with 3 slots, a list of 5
			// fills 3 and a list of 1 fills 1, and the rest stay at 0 from the pass above.
			if(list.Count<data.SkMaxNum)
            {
				num = list.Count;
            }
			for (int i = 0; i < num; i++)
			{
				if (data.variation==1)
				{
					SkillNodeSP.GetChild(i).GetComponent<PanelSkillXHQ>().UpdateSkillInfo(list[i]);
				}
				else
				{
					skillNode.GetChild(i).GetComponent<PanelSkillXHQ>().UpdateSkillInfo(list[i]);
				}
			}
			
		}
	}

	public void UpdateTextAndShowBackPacPanel(int skillID, bool select)
	{
		if (select)
		{
			// Only 0 and 1 count as empty here, so negative IDs go to the skill lookup.
			if (skillID != 0 && skillID != 1)
			{
				IteamData t = GameData.skillDataManager.GetData(skillID);
				
				// color holds the skill name and name its description; rarity 1 to 3 tints the
				// name, and other rarities show the fallback text.
				string color = GameData.GetSkillName(skillID);
				string name = GameData.GetSkillDesc(skillID);
				switch (t.Rarity)
				{
					case 1:
						Info.text = "<color=#F0FFFFff>" + color + "</color>   :  <color=#00ffffff>" + name + "</color>";
						break;
					case 2:
						Info.text = "<color=#9B30FFff>" + color + "</color>   :  <color=#00ffffff>" + name + "</color>";
						break;
					case 3:
						Info.text = "<color=#EE0000ff>" + color + "</color>   :  <color=#00ffffff>" + name + "</color>";
						break;
					default:
						Info.text = "暂无数据";
						break;
				}
			}
			else
			{
				Info.text = 默认信息;
				
				
			}
			// Runs for empty and filled selections alike; deselecting only restores 默认信息.
			UIManager.Instance.OpenUICloseOthers(EnumUIType.BackPackSysXHQ);
		}
		else
		{
			Info.text = 默认信息;
			
		}
	}
}
