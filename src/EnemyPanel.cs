/*
 * Shows a detail panel for one enemy, along with the player's gold and diamond totals. Start
 * pauses game time and wires the buttons: one closes this panel, one closes all UI, two open the
 * shop and two switch between the character and store sub-panels. UpdateRich writes the currency
 * texts, with negative gold shown as a debt. UpdateEnemyInfo copies the display data from the
 * given object's ScrEy into texts, the HP bar, the skill slots and the icon. It then places a
 * passive copy of the enemy model under modleNode on the UI layer.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class EnemyPanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to whichever panel awoke most recently.
    /// </summary>
    public static EnemyPanel instance;
   
    public Button backBtn;
    //金币
    public Button addCoinBtn;
    public Text goldenCoinNum;
    //钻石
    public Button addGemBtn;
    public Text gemNum;
    public Button backHomeBtn;
    public Transform modleNode;
    public GameObject obj;
    public Text battleType;
    public Text enemyName;
    public Image battleTypeIcon;
    public Text info;
    public Transform skillsNode;
    public TMPro.TextMeshProUGUI harmNum;
    public TMPro.TextMeshProUGUI destroyTowersNum;
    public TMPro.TextMeshProUGUI hpNum;
    public Image hpSlider;
    public TMPro.TextMeshProUGUI attackNum;
    public TMPro.TextMeshProUGUI attackSpeedNum;
    public TMPro.TextMeshProUGUI attackRangeNum;
    public TMPro.TextMeshProUGUI defenseNum;
    public TMPro.TextMeshProUGUI unHarm;
    public TMPro.TextMeshProUGUI moveSpeedNum;
    public Sprite lockskill;
    public Sprite common, hight, top;


    private void Awake()
    {

        instance = this;

    }
    void Start()
    {
        // Scaling time to zero freezes time-based gameplay while the panel is up; OnDestroy sets
        // it back.
        Time.timeScale = 0;
        backBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.EnemyPanel);
     
        });

        backHomeBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
        });
        addCoinBtn.onClick.AddListener(() =>
        {

            UIManager.Instance.OpenUICloseOthers(EnumUIType.ChangeUiShopPanel);

        });
       
        addGemBtn.onClick.AddListener(() =>
        {

            UIManager.Instance.OpenUICloseOthers(EnumUIType.ChangeUiShopPanel);

        });

        // These two buttons swap which of storePanel and characterPanel is active, so only one
        // shows at a time.
        characterBtn.onClick.AddListener(() =>
        {
            storePanel.gameObject.SetActive(false);
            characterPanel.gameObject.SetActive(true);
        });

        storeBtn.onClick.AddListener(() =>
        {
            storePanel.gameObject.SetActive(true);
            characterPanel.gameObject.SetActive(false);
        });

        UpdateRich();
    }
    private void OnDestroy()
    {
        // Restores normal speed as 1, whatever the scale was before the panel opened.
        Time.timeScale = 1;

    }
    void Update()
    {
        
    }
    public void UpdateRich()
    {
        // Zero counts as non-negative; for debt the value is negated, so -1500 is passed to the
        // formatter as 1500 behind the "负债" prefix.
        if (DF.playerData.DataGold >= 0)
        {
            goldenCoinNum.text = Utils.将数字转化kmb进(DF.playerData.DataGold);
        }
        else
        {
            goldenCoinNum.text = "负债" + Utils.将数字转化kmb进(-DF.playerData.DataGold);
        }
       
        gemNum.text = Utils.将数字转化kmb进(DF.playerData.Diamond);
    }
    public Transform storePanel;
    public Button characterBtn;
    public Transform characterPanel;
    public Image enemyIcon;
    public Button storeBtn;
    public Text storeText; 
    /// <summary>
    /// The argument must carry a ScrEy component. The level text comes from the player's layer, not
    /// from the enemy.
    /// </summary>
    public void UpdateEnemyInfo(GameObject obj)
    {
        var scrEnemies = obj.GetComponent<ScrEy>();
        battleType.text = "Lv." + DF.playerData.layer.ToString();
        enemyName.text = scrEnemies.EyAb.EyShow.展_我的名字;
        info.text = "特长: " + scrEnemies.EyAb.EyShow.展_特长 + "\n" + "弱点: " + scrEnemies.EyAb.EyShow.展_弱点;
        harmNum.text = scrEnemies.EyAb.EyShow.展_累计真实伤害 + "/" + scrEnemies.EyAb.EyShow.展_累计预计伤害;
        attackRangeNum.text = scrEnemies.EyAb.EyShow.展_射程.ToString();
        destroyTowersNum.text = scrEnemies.EyAb.EyShow.展_累计杀敌.ToString();
        hpNum.text = scrEnemies.EyAb.EyShow.展_血量Cur.ToString("F0") + "/" + scrEnemies.EyAb.EyShow.展_血量Max.ToString("F0");
        // The fill is the current-to-max ratio read from the same two values shown in hpNum.
        hpSlider.fillAmount = scrEnemies.EyAb.EyShow.展_血量Cur / scrEnemies.EyAb.EyShow.展_血量Max;
        attackNum.text = scrEnemies.EyAb.EyShow.展_攻击.ToString();
        attackSpeedNum.text = scrEnemies.EyAb.EyShow.展_攻速.ToString() + "/" + "s";
        defenseNum.text = scrEnemies.EyAb.EyShow.展_防御.ToString();
        unHarm.text = scrEnemies.EyAb.EyShow.展_免伤.ToString() + "%";
        moveSpeedNum.text = Utils.将数字转化kmb进(scrEnemies.EyAb.EyShow.展_移速);
        storeText.text = scrEnemies.EyAb.EyShow.展_故事;
        string path = "EnemyIcon/";
        // Loads EnemyIcon/<enemy Name> from Resources. If no sprite is at that path, Load returns
        // null and the icon is cleared.
        enemyIcon.sprite = Resources.Load(path + scrEnemies.EyAb.Name, typeof(Sprite)) as Sprite;
        // Slots are matched to skill entries by child index; children without a "bg" child are
        // skipped entirely.
        for (int i = 0; i < skillsNode.childCount; i++)
        {
            if (skillsNode.GetChild(i) != null)
            {
                if (skillsNode.GetChild(i).Find("bg") != null)
                {
                    if (scrEnemies.EyAb.EyShow.展_技能.Count > i)
                    {
                        // Only positive ids set a rarity background, and a rarity other than 1 to
                        // 3 keeps whatever sprite the slot already had.
                        if (scrEnemies.EyAb.EyShow.展_技能[i] > 0)
                        {
                            Image rarityBgSp = skillsNode.GetChild(i).Find("bg").GetComponent<Image>();
                            int rarityLv = GameData.GetSkillRarity(scrEnemies.EyAb.EyShow.展_技能[i]);
                            switch (rarityLv)
                            {
                                case 1:
                                    rarityBgSp.sprite = common;
                                    break;
                                case 2:
                                    rarityBgSp.sprite = hight;
                                    break;
                                case 3:
                                    rarityBgSp.sprite = top;
                                    break;
                            }
                        }
                    }
                    // The icon is the first child of "bg". Slots past the end of the skill list
                    // show lockskill, while non-positive ids still go to GetSkillIcon.
                    Image skillSp = skillsNode.GetChild(i).Find("bg").GetChild(0).GetComponent<Image>();
                    skillSp.sprite = scrEnemies.EyAb.EyShow.展_技能.Count > i ? ResManger.instance.LoadSprite(GameData.GetSkillIcon(scrEnemies.EyAb.EyShow.展_技能[i]))
                        : lockskill;
                    // Resizes the image to the sprite's pixel size, so slot size follows each
                    // icon.
                    skillSp.SetNativeSize();
                }
               
            }
              
        }

        // Every call adds a new copy; nothing here removes copies from earlier calls.
        GameObject go = Instantiate(obj);
        go.transform.SetParent(modleNode);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);
        // Layer 5 is Unity's built-in UI layer. The loop also sets the root, because
        // GetComponentsInChildren includes it.
        go.layer = 5;
        foreach (var item in go.GetComponentsInChildren<Transform>())
        {
            item.gameObject.layer = 5;
        }
        if (go.GetComponent<ScrEy>() != null)
        {
            // Disabling ScrEy keeps its per-frame callbacks from running on the display copy.
            go.GetComponent<ScrEy>().enabled = false;
        }

    }
}
