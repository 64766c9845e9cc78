/*
 * Shop panel that picks its title sprite from DF.language, with 1 choosing the English sprite and
 * any other value the Chinese one. Its quit button closes all UI through UIManager, and Awake
 * stores the instance in the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour
{
    public Image shopPanelTitle;
    public Sprite shopPanelTitle_english;
    public Sprite shopPanelTitle_chinese;

    [SerializeField]
    public Button quiteBtn;

    public static ShopPanel Instance;

    void Awake()
    {
        OnAwake();
    }

    //初始化
    void OnAwake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (DF.language == 1)
        {
            shopPanelTitle.sprite = shopPanelTitle_english;
        }
        else
        {
            shopPanelTitle.sprite = shopPanelTitle_chinese;
        }
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
        });

    }
   
}
