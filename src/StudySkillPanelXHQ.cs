using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Green-circle study panel: shows the item picked in the XHQ backpack (SkillBookXHQ), whose own
/// button then has PropertiesPanele learn it.
/// </summary>
public class StudySkillPanelXHQ : MonoBehaviour
{
    public static StudySkillPanelXHQ instance;

    public Text nameText;
    public Text infoText;

    void Awake()
    {
        instance = this;
    }

    public void CheckselecPanel(int skillID)
    {
        nameText.text = GameData.GetIteamName(skillID);
        infoText.text = GameData.GetIteamDesc(skillID);
    }
}
