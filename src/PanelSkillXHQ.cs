/*
 * Works like PanelSkill, with these differences: the toggle stays active for every ID, and only
 * its Background is hidden when ID is not positive. There is no empty-slot hint or gray tint, and
 * changes go to TownSkillShowPanelXHQ.instance.
 */
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class PanelSkillXHQ : MonoBehaviour
{
    public int id;
    public Toggle skillTgl;
    public Button suoBtn;
 
    public Sprite  common,hight,top;
    void Start()
    {

        skillTgl.onValueChanged.AddListener((bool value) =>
        {
            TownSkillShowPanelXHQ.instance.UpdateTextAndShowBackPacPanel(id, value);
        });

        
    }


    public void UpdateSkillInfo(int ID)
    {
        // The toggle listener reads id, so it must be set before the toggle is switched for this
        // skill.
        id = ID;
        skillTgl.gameObject.SetActive(true);
        skillTgl.transform.Find("Background").gameObject.SetActive(ID>0);
        suoBtn.gameObject.SetActive(ID < 0);

        if (ID > 0)
        {
            var iconPath = GameData.GetSkillIcon(ID);
            skillTgl.transform.Find("Background").Find("Image").GetComponent<Image>().sprite = ResManger.instance.LoadSprite(iconPath);
            // Unlisted rarities keep the previous frame sprite.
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
