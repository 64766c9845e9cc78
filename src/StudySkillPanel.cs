using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 学习面板: shows the backpack item picked in BackpackSysteam (SkillBook) and uses it on the selected
/// tower (GameData.tid) through GameManager.CheckSkillBookNetType, which sends it to the matching
/// server call (skill book, 66 wash, aptitude pill, arena ticket, variation, point wash, potion).
/// Items that change one aptitude use the aptitude picked here (1 生命, 2 攻击, 3 攻速, 4 范围).
/// </summary>
public class StudySkillPanel : MonoBehaviour
{
    public static StudySkillPanel instance;

    /// <summary>The item shown; 0 when none.</summary>
    public int trID;
    public int selectAp = 1;

    public Image icon;
    public Text nameText;
    public Text infoText;
    public Text countText;
    public Button studyBtn;
    public Button autoBtn;
    public Text autoBtnText;
    public Button quiteBtn;
    public Toggle hpTgl, atkTgl, atkSPTgl, atkRGTgl;
    public Text hpText, atkText, atkSPText, atkRGText;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        studyBtn.onClick.AddListener(Study);
        autoBtn.onClick.AddListener(() =>
        {
            DF.isAutoStudy = !DF.isAutoStudy;
            DF.autoStudyTownID = GameData.tid;
            CheckAutoBtn();
        });
        quiteBtn.onClick.AddListener(() => UIManager.Instance.CloseUI(EnumUIType.StudySkillPanel));
        Toggle[] apToggles = { hpTgl, atkTgl, atkSPTgl, atkRGTgl };
        for (int i = 0; i < apToggles.Length; i++)
        {
            int ap = i + 1;
            apToggles[i].onValueChanged.AddListener((bool value) =>
            {
                if (value) selectAp = ap;
            });
        }
        CheckAutoBtn();
        UpdateStudyPanelZz();
        CheckStudyPanelInfo();
    }

    /// <summary>Only an item still in the bag is sent; otherwise the panel empties.</summary>
    void Study()
    {
        CheckStudyPanelInfo();
        if (trID > 0) GameManager.Instance.CheckSkillBookNetType(trID, selectAp);
    }

    public void UpdateStudyPanelShowInfo(int skillID)
    {
        trID = skillID;
        icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(skillID));
        nameText.text = GameData.GetIteamName(skillID);
        infoText.text = GameData.GetIteamDesc(skillID);
        CheckStudyPanelInfo();
    }

    /// <summary>Re-reads the shown item's count; an item gone from the bag empties the panel.</summary>
    public void CheckStudyPanelInfo()
    {
        if (trID <= 0 || !DF.bpItemDataDic.ContainsKey(trID))
        {
            NoIteam();
            return;
        }
        countText.text = DF.bpItemDataDic[trID].count.ToString();
        studyBtn.interactable = true;
    }

    public void NoIteam()
    {
        trID = 0;
        icon.sprite = null;
        nameText.text = "";
        infoText.text = "";
        countText.text = "0";
        studyBtn.interactable = false;
    }

    /// <summary>The selected tower's aptitudes (资质), as the items that change them will see them.</summary>
    public void UpdateStudyPanelZz()
    {
        if (DF.playerData == null || DF.playerData.ZzTrList.Count <= GameData.tid) return;
        var zz = DF.playerData.ZzTrList[GameData.tid];
        hpText.text = (zz.Hp * 1000).ToString("F2");
        atkText.text = (zz.Atk * 1000).ToString("F2");
        atkSPText.text = (zz.AtkSP * 1000).ToString("F2");
        atkRGText.text = (zz.AtkRG * 1000).ToString("F2");
    }

    public void CheckAutoBtn()
    {
        autoBtnText.text = DF.isAutoStudy ? "停止自动学习" : "自动学习";
    }
}
