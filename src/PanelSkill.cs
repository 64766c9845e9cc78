/*
 * Shows one skill slot in one of three states chosen by UpdateSkillInfo. A positive ID shows the
 * toggle with its icon and rarity frame, a negative ID shows the lock button over a gray backdrop,
 * and zero hides both, leaving the empty slot. Toggling forwards the stored id to
 * TownSkillShowPanel.instance, and the lock button opens ApTipPanel.
 */
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class PanelSkill : MonoBehaviour
{
    public int id;
    public Toggle skillTgl;
    public Button suoBtn;
    private Button emptyBtn;
    public Image emptyNode;
    public Sprite  common,hight,top;
 
    void Start()
    {

        skillTgl.onValueChanged.AddListener((bool value) =>
        {
            TownSkillShowPanel.instance.UpdateTextAndShowBackPacPanel(id, value);
        });

        suoBtn.onClick.AddListener(() =>
        {

            UIManager.Instance.OpenUICloseOthers(EnumUIType.ApTipPanel);

        });

        // Start runs once, so a single Button is added to the child named Image. That button shows
        // a hint unless DF.CloseEmptySkillMsg is set.
        emptyBtn= transform.Find("Image").gameObject.AddComponent<Button>();
        emptyBtn. onClick.AddListener(() =>
        {
            if (!DF.CloseEmptySkillMsg)
            {
                GameManager.Instance.OpenMessageBox("请到背包内学习技能!", 50, 1, "空白技能", null);
            }
            
        });
        
    }


    public void UpdateSkillInfo(int ID)
    {
        id = ID;
        skillTgl.gameObject.SetActive(ID > 0);
        skillTgl.transform.Find("Background").gameObject.SetActive(ID>0);
        suoBtn.gameObject.SetActive(ID < 0);
        emptyNode.color = ID < 0 ? Color.gray : Color.white;
        if (ID > 0)
        {
            var iconPath = GameData.GetSkillIcon(ID);
            skillTgl.transform.Find("Background").Find("Image").GetComponent<Image>().sprite = ResManger.instance.LoadSprite(iconPath);
            // Rarities other than 1 to 3 keep the frame sprite from the previous skill shown in
            // this slot.
            switch (GameData.GetSkillRarity(ID))
            {
               
                case 1:
                    skillTgl.transform.Find("Background").GetComponent<Image>().sprite = common;
                    break;
                case 2:
                      skillTgl.transform.Find("Background").GetComponent<Image>().sprite = hight;
                    break;
                case 3:
                      skillTgl.transform.Find("Background").GetComponent<Image>().sprite = top;
                    break;
            }

        }

    }
}
