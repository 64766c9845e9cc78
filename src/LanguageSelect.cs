/*
 * Keeps the global language index DF.language, the Dropdown and the saved "language" preference in
 * step, with 0 as the default. Awake restores the saved choice. Start then wires the dropdown so
 * that a new pick is saved and four text singletons refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSelect : MonoBehaviour
{
    public Dropdown language;


    private void Awake()
    {
        if (PlayerPrefs.HasKey("language"))
        {
            // Any stored value other than 0 is treated as 1.
            if(PlayerPrefs.GetInt("language")==0)
            {
                DF.language = 0;
                // Setting value here comes before Start adds the listener, so it does not trigger
                // the refresh calls.
                language.value = 0;
            }
            else
            {
                DF.language =1;
                language.value = 1;
            }
        }
        else
        {
            DF.language = 0;
            language.value = 0;
        }
       
    }

    private void Start()
    {
        // A value other than 0 or 1 leaves DF.language and the preference unchanged but still runs
        // the refresh calls, and these need all four singletons to exist.
        language.onValueChanged.AddListener(value =>
        {
            switch (value)
            {
                case 0:
                    DF.language = 0;
                    PlayerPrefs.SetInt("language", 0);
                    break;
                case 1:
                    DF.language = 1;
                    PlayerPrefs.SetInt("language", 1);
                    break;           
            }
            LoginUIText.instance.language();
            NetPanelLocal.instance.Langue();
            GameMangerText.instance.Language();
            ChatText.instance.Langue();
        });
    }

}
