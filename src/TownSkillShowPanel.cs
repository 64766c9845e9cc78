/*
 * Drives a tower's skill-slot strip in town: it picks which of two slot rows, or a backpack prompt
 * frame, is visible, resets the slots, fills them with skill IDs and shows a selected skill's text
 * in Info. UpdateTowerSkillSolt records trID and unlocks the first SkMaxNum slots, which
 * UpdatePanelInfo then fills. Row choice follows DF.playerData.isvariation: value 1 uses
 * skillSPNode and any other value uses skillNode.
 */
using System;
using System.Collections.Generic;
using LORRADEX;
using UnityEngine;
using UnityEngine.UI;

public class TownSkillShowPanel : MonoBehaviour
{
	public Text Info;
	public static TownSkillShowPanel instance;

	public Transform skillNode;
	public Transform skillSPNode;
	public int trID;

	public Sprite ys;
	public string 默认信息;
	public GameObject 背包提示3层用的;
	bool 背包3层摆动阀=false;



	public GameObject 背包的框模块; //新增的
	public Button 背包Btn; //新增的打开背包
	public GameObject 中文背包;
	public GameObject 英语背包;

	private int _nextSendTickCount = Environment.TickCount;
	private const int TimeSpanMs = 200;
	void Awake()
	{
		instance = this;
	}

	

	// Start is called before the first frame update
	void Start()
	{
		背包Btn.onClick.AddListener(()=>{
			UIManager.Instance.OpenUICloseOthers(EnumUIType.BackPackSys);
		});
	}

	// Update is called once per frame
	void Update()
	{
		var curTickCount = Environment.TickCount;  

        if (curTickCount > _nextSendTickCount)  
        {  
	        _nextSendTickCount = Environment.TickCount + TimeSpanMs;  
        }  
	}

	public void UpdateTowerSkillSolt(int num)
	{
		trID = num;
		// Slots show only when DataBoMaxNum exceeds 2; at 2 or less all three containers are
		// hidden and the slot reset below is skipped as well.
		if(DF.playerData.DataBoMaxNum>2){


			// The prompt frame replaces both rows only for a non-variant tower with no learned
			// skills and exactly 3 skill slots; language 0 shows 中文背包 and any other value shows
			// 英语背包.
			if(DF.playerData.skills[trID].skills.Count<=0&&DF.playerData.isvariation[trID]!=1&&DF.playerData.SkMaxNum[trID]==3){
				背包的框模块.SetActive(true);
				skillNode.gameObject.SetActive(false);
				skillSPNode.gameObject.SetActive(false);

				if(DF.language==0)
				{
					中文背包.gameObject.SetActive(true);
					英语背包.gameObject.SetActive(false);
				}
				else
				{
					中文背包.gameObject.SetActive(false);
					英语背包.gameObject.SetActive(true);
				}
			
			
			}
			else
			{
				背包的框模块.SetActive(false); //新增的
				if(DF.playerData.isvariation[trID]==1)
				{
				skillSPNode.gameObject.SetActive(true);
				skillNode.gameObject.SetActive(false);
				
				}
				else
				{
				skillSPNode.gameObject.SetActive(false);
				skillNode.gameObject.SetActive(true);
				}
			}
		}
		else
		{
			背包的框模块.SetActive(false);
			skillSPNode.gameObject.SetActive(false);
			skillNode.gameObject.SetActive(false);
		}
		

		// Resets the visible row: every child is locked first, then the first SkMaxNum entries are
		// unlocked with an off toggle, the ys sprite and id 0, so the row needs at least that many
		// children.
		if(DF.playerData.DataBoMaxNum>2){
			if(DF.playerData.isvariation[trID]==1)
			{
				for (int i = 0; i < skillSPNode.childCount; i++)
				{
					skillSPNode.GetChild(i).GetComponent<PanelSkill>().suoBtn.gameObject.SetActive(true);
					skillSPNode.GetChild(i).GetComponent<PanelSkill>().skillTgl.gameObject.SetActive(false);
				}

				for (int i = 0; i < DF.playerData.SkMaxNum[num]; i++)
				{
					PanelSkill skill = skillSPNode.GetChild(i).GetComponent<PanelSkill>();
					skill.suoBtn.gameObject.SetActive(false);
					skill.skillTgl.gameObject.SetActive(true);
					skill.skillTgl.isOn = false;
					skill.skillTgl.image.sprite = ys;
					skill.id = 0;
				}
			}
			else
			{
				for (int i = 0; i < skillNode.childCount; i++)
				{
					skillNode.GetChild(i).GetComponent<PanelSkill>().suoBtn.gameObject.SetActive(true);
					skillNode.GetChild(i).GetComponent<PanelSkill>().skillTgl.gameObject.SetActive(false);
				}

				for (int i = 0; i < DF.playerData.SkMaxNum[num]; i++)
				{
					PanelSkill skill = skillNode.GetChild(i).GetComponent<PanelSkill>();
					skill.suoBtn.gameObject.SetActive(false);
					skill.skillTgl.gameObject.SetActive(true);
					skill.skillTgl.isOn = false;
					skill.skillTgl.image.sprite = ys;
					skill.id = 0;
				}
			}

		}
	}

	public void UpdatePanelInfo(int trID, List<int> list)
	{
		if (list != null)
		{
			// Three passes on the chosen row: every child is set to -1, the first SkMaxNum are set
			// to 0, then the first list.Count are set to the list's IDs, with later passes
			// overwriting earlier ones.
			if(DF.playerData.isvariation[trID]==1){
				for (int i = 0; i < skillSPNode.childCount; i++)
				{
					skillSPNode.GetChild(i).GetComponent<PanelSkill>().UpdateSkillInfo(-1);
				}
			}
			else
			{
				for (int i = 0; i < skillNode.childCount; i++)
				{
					skillNode.GetChild(i).GetComponent<PanelSkill>().UpdateSkillInfo(-1);
				}
			}
			

			int num = DF.playerData.SkMaxNum[trID];
			for (int i = 0; i < num; i++)
			{
				if (DF.playerData.isvariation[trID] == 1)
				{
				
					skillSPNode.GetChild(i).GetComponent<PanelSkill>().UpdateSkillInfo(0);
				}
				else
				{
					skillNode.GetChild(i).GetComponent<PanelSkill>().UpdateSkillInfo(0);
				}
			}

			// Entry i goes to child i with no cap at SkMaxNum, so the row needs at least
			// list.Count children.
			if (list.Count > 0)
			{
				for (int i = 0; i < list.Count; i++)
				{
					if (DF.playerData.isvariation[trID] == 1)
					{
						skillSPNode.GetChild(i).GetComponent<PanelSkill>().UpdateSkillInfo(list[i]);
					}
					else
					{
						skillNode.GetChild(i).GetComponent<PanelSkill>().UpdateSkillInfo(list[i]);
					}
					
				}
			}
		}
	}

	public void UpdateTextAndShowBackPacPanel(int skillID, bool select)
	{
		if (select)
		{
			// IDs of 1 and below count as empty.
			if (skillID > 1)
			{
				IteamData t = GameData.skillDataManager.GetData(skillID);
				// Despite the names, color holds the skill name and name holds its description;
				// rarity 1 to 3 picks the tint of the name, the description is always cyan, and
				// any other rarity shows the fallback text.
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
				
				// The empty-slot prompt is skipped when DF.CloseEmptySkillMsg is set.
				if(!DF.CloseEmptySkillMsg)
				{
					GameManager.Instance.OpenMessageBox("请到背包内学习技能!",50,1,"空白技能",null,true);
				}
				
			}

			// Selecting sets UIManageCC.Instance.摆动阀 to false, and deselecting sets it back to
			// true.
			UIManageCC.Instance.摆动阀=false;
		}
		else
		{
			Info.text = 默认信息;
			UIManageCC.Instance.摆动阀=true;
		}
	}
}
