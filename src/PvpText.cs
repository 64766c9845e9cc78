/*
 * Sets the PvP help labels from localized text entries once, in Start, and nothing here updates
 * them afterwards. The title joins two entries with a line break.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvpText : MonoBehaviour
{
    public Text harm;
    public Text rangeDamage;
    public Text vampire;
    public Text itself;
    public Text title;
    public Text tip;
    
    private void Start()
    {
        harm.text= Singleton<TextDataManger>.Instance.LocalLanguageDesc(192);
        rangeDamage.text= Singleton<TextDataManger>.Instance.LocalLanguageDesc(193);
        vampire.text= Singleton<TextDataManger>.Instance.LocalLanguageDesc(194);
        itself.text= Singleton<TextDataManger>.Instance.LocalLanguageDesc(195);
        title.text= Singleton<TextDataManger>.Instance.LocalLanguageDesc(196)+"\n"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(197);
        this.tip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(200);

    }
}
