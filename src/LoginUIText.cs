/*
 * Fills the login and registration screen labels from localized text entries, and exposes itself
 * through a static instance. Start wires an external-site button, hides that button at once, and
 * then applies the texts. Because language() only reassigns labels, it can be called again at any
 * time to refresh them after the language changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginUIText : MonoBehaviour
{
    public Text title;
    public Text logunBtn;
    public Text registerBtn;
    public Text warningText;
    public Text tipText;

    public Text account;
    public Text password;


    public Text IDTitleText_register;
    public Text IDText_register;
    public Text PasswordTitleText_register;
    public Text passwordText_register;
    public Text nameTitle_register;

    public Text name_register;

    public Text tip1_IDText_register;
    public Text tip2_IDText_register;

    public Text okBtnText;
    public Text WebBtnText;

    public Button guanWangBtn;
    public Text agreeLable;
    public Text xyBtnText;

    public static LoginUIText instance;
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // The listener stays registered even though the button is hidden on the next line, so
        // turning the button back on elsewhere makes it work.
        guanWangBtn.onClick.AddListener(() =>
        {
            Application.OpenURL("https://www.studio.example/yafd");
        });
        guanWangBtn.gameObject.SetActive(false);
        language();
    }

    public void language()
    {
        title.text = TextDataManger.Instance.LocalLanguageDesc(124);
        logunBtn.text = TextDataManger.Instance.LocalLanguageDesc(128);
        registerBtn.text = TextDataManger.Instance.LocalLanguageDesc(129);

        // The tip text depends on whether ads are enabled: entry 125 when they are, entry 902 when
        // they are not.
        if (DF.adsTog)
        {
            tipText.text = TextDataManger.Instance.LocalLanguageDesc(125);

        }
        else
        {
            tipText.text = TextDataManger.Instance.LocalLanguageDesc(902);

        }


        account.text = TextDataManger.Instance.LocalLanguageDesc(126);
        password.text = TextDataManger.Instance.LocalLanguageDesc(127);

        // The ID and password fields share entry 97, and both hint labels share entry 158.
        IDText_register.text = TextDataManger.Instance.LocalLanguageDesc(97);
        passwordText_register.text = TextDataManger.Instance.LocalLanguageDesc(97);
        name_register.text = TextDataManger.Instance.LocalLanguageDesc(157);
        tip1_IDText_register.text = TextDataManger.Instance.LocalLanguageDesc(158);
        tip2_IDText_register.text = TextDataManger.Instance.LocalLanguageDesc(158);
        okBtnText.text = TextDataManger.Instance.LocalLanguageDesc(159);

        IDTitleText_register.text = TextDataManger.Instance.LocalLanguageDesc(126);
        nameTitle_register.text = TextDataManger.Instance.LocalLanguageDesc(698);

        PasswordTitleText_register.text = TextDataManger.Instance.LocalLanguageDesc(127);
        WebBtnText.text = TextDataManger.Instance.LocalLanguageDesc(705);
        agreeLable.text = TextDataManger.Instance.LocalLanguageDesc(839);
        xyBtnText.text = TextDataManger.Instance.LocalLanguageDesc(840);


    }
}
