/*
 * Runs the login screen. Start wires the buttons and the toggle, restores the saved agreement flag
 * and fills the login fields from PlayerPrefs; after that, clicks drive registration and login.
 * Both paths stop unless DF.NetVersoin is non-zero and equal to DF.GameVersoin, and NetWarning
 * then shows the reason. Login plays 白云闭幕式, sends the request one second later and arms a
 * 10-second LongTimeSave fallback, which each handled result cancels. Registration awaits the
 * gateway and hands the result code to OnRegister.
 */
using DefendStar.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LoginUI : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake; the last LoginUI to wake overwrites it.
    /// </summary>
    public static LoginUI Instance;

    public Button RegisterBtn;

    public Button SignInBtn;

    public Button okNameBtn;

    public Button quiteBtn;

    public InputField login_userID;

    public InputField login_password;

    public InputField register_userID;

    public InputField register_password;

    public InputField register_userName;
    public Transform registerPanel;

    public Sprite okClient;
    public Sprite noClient;
    public Text netInfo;
    public Image netStatus;
    public Transform nodeXY;
    public Button xyOkBtn;
    public Transform xyPanel;
    public Toggle agreeXY;
    public Button watchXY;

    private void Awake()
    {
        Instance = this;
    }

    /*******************ButtonListenHandle start *******************/
    private void ButtonListenHandle()
    {
        // AddListener adds to the existing handlers, so this wiring must run only once per button,
        // which Start does.
        xyOkBtn.onClick.AddListener
            (
                delegate ()
                {
                    nodeXY.gameObject.SetActive(false);
                }
            )
            ;

        RegisterBtn.onClick.AddListener
            (
                delegate ()
                {
                    registerPanel.gameObject.SetActive(true);
                }
            )
            ;

        SignInBtn.onClick.AddListener(OnLoginBtnClick);

        okNameBtn.onClick.AddListener(OnRegisterSureClick);

        quiteBtn.onClick.AddListener
            (
                delegate ()
                {
                    registerPanel.gameObject.SetActive(false);
                }
            )
            ;
        agreeXY.onValueChanged.AddListener
            (
                delegate (bool value)
                {
                    // Only a tick is written to PlayerPrefs. Unticking changes DF.agreeXY for this
                    // session alone.
                    DF.agreeXY = value;
                    if (value)
                    {
                        PlayerPrefs.SetInt("agreeXY", 1);
                    }
                }
            )
            ;
    }

    /// <summary>
    /// Opens the agreement node; xyOkBtn, wired in ButtonListenHandle, closes it again.
    /// </summary>
    private void XYNode()
    {
        watchXY.onClick.AddListener
            (
                delegate ()
                {
                    nodeXY.gameObject.SetActive(true);
                }
            )
            ;
    }


    /*******************ButtonListenHandle end *******************/
    void Start()
    {
        XYNode();
        okNameBtn.enabled = true;
        SignInBtn.enabled = true;
        ButtonListenHandle();

        // A missing key and a stored value other than 1 both leave the agreement unticked and
        // DF.agreeXY false.
        if (PlayerPrefs.HasKey("agreeXY"))
        {
            if (PlayerPrefs.GetInt("agreeXY") == 1)
            {
                agreeXY.isOn = true;
                DF.agreeXY = true;
            }
            else
            {
                agreeXY.isOn = false;
                DF.agreeXY = false;
            }
        }
        else
        {
            agreeXY.isOn = false;
            DF.agreeXY = false;
        }


        // The login fields are prefilled from the saved userName and password keys.
        login_userID.text = PlayerPrefs.GetString("userName");
        login_password.text = PlayerPrefs.GetString("password");
    }

    private void NetWarning()
    {
        // Distinguishes two cases. A DF.NetVersoin of 0 is reported as no server connection. Any
        // other value that differs from DF.GameVersoin gets a version message. Matching versions
        // show nothing.
        if (DF.NetVersoin == 0 && DF.NetVersoin != DF.GameVersoin)
        {
            // DF.adsTog picks a localized text followed by DF.QQGroup instead of the built-in
            // message.
            if (DF.adsTog)
            {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(323) + DF.QQGroup, 80, 1, "版本校验");
                return;
            }
            GameManager.Instance.OpenMessageBox("未连接服务器 , 可能是您的网络问题或者停服 , 详情请关注游戏公告", 80, 1, "版本校验");
        }
        else if (DF.NetVersoin != 0 && DF.NetVersoin != DF.GameVersoin)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(325) + DF.QQGroup, 80, 1, "版本校验");
            Debug.Log("erro = >NetWarning");
        }
    }

    /// <summary>
    /// 注册点击事件
    /// </summary>
    private async void OnRegisterSureClick()
    {
        // Checks run in the order ID, password, name. The first failure shows its message and
        // returns, so only one problem is reported per click.
        if (!Utils.IsMatchID(register_userID.text))
        {
            Debug.LogWarning("字母开头，允许5-16字符，允许字母数字下划线");
            GameManager.Instance.OpenMessageBox(" <color=#EE2C2Cff> <size=60>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(95) + "!!</size></color> \n\r\n\r <color=#C0FF3Eff> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(96) + " </color>\n\r\n\r" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(97));

            return;
        }
        if (!Utils.IsMatchPwd(register_password.text))
        {
            Debug.LogWarning("以字母开头，长度在6~18之间，只能包含字母、数字和下划线");
            GameManager.Instance.OpenMessageBox(" <color=#EE2C2Cff> <size=60>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(95) + "!</size></color> \n\r\n\r <color=#C0FF3Eff> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(98) + " </color>\n\r\n\r  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(97));

            return;
        }
        if (!Utils.IsMatchName(register_userName.text))
        {
            Debug.LogWarning("长度在1~14之间");
            GameManager.Instance.OpenMessageBox(" <color=#EE2C2Cff> <size=60>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(95) + "!</size></color> \n\r\n\r <color=#C0FF3Eff>  " +
                                                  Singleton<TextDataManger>.Instance.LocalLanguageDesc(99) + " </color>\n\r\n\r  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(100));
            return;
        }
        // The version gate comes after the local checks, so bad input is reported even without a
        // server connection.
        if (DF.NetVersoin == 0 || DF.NetVersoin != DF.GameVersoin)
        {
            NetWarning();
            return;
        }

        // Disabled to block a second submit while the request is pending; OnRegister enables it
        // again for every result.
        okNameBtn.enabled = false;

        string platform = GameManager.Instance.CurrentPlatform;

        // The result code goes unchanged to OnRegister: 1 for success, -1 and -2 for specific
        // messages, anything else for a general message.
        int result = await NetManager.Instance.GatewayService.RegisterAsync(register_userID.text,
            register_password.text, register_userName.text, platform);

        // Runs before the result is checked, and only when DF.playerData already exists.
        if (DF.playerData != null)
        {
            DF.playerData.UserID = register_userID.text;
            DF.playerData.Name = register_userName.text;
        }

        OnRegister(result);
    }

    private void OnLoginBtnClick()
    {
        // Agreement is checked before the version gate, so an unticked box is reported even
        // without a connection.
        if (!DF.agreeXY)
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(813));
            return;
        }

        if (DF.NetVersoin == 0 || DF.NetVersoin != DF.GameVersoin)
        {
            NetWarning();
            return;
        }

        // SendLoginMessage enables the button again as soon as it starts, so it stays blocked only
        // for the one-second delay.
        SignInBtn.enabled = false;

        // The request waits one second while 白云闭幕式 runs for 1.5 s. LongTimeSave fires at 10 s
        // unless a handled result cancels it.
        Invoke(nameof(SendLoginMessage), 1);
        GameManager.Instance.白云闭幕式(1.5f);
        Invoke(nameof(LongTimeSave), 10);
    }

    /// <summary>
    /// Fallback when no handled login result arrives within 10 seconds: it runs 白云开幕式 and shows a
    /// help message, using the localized text with DF.QQGroup when DF.adsTog is set.
    /// </summary>
    private void LongTimeSave()
    {
        GameManager.Instance.白云开幕式(1.5f);
        if (DF.adsTog)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(328) + DF.QQGroup);
            return;
        }
        GameManager.Instance.OpenMessageBox("长时间卡在白云上?也许你需要去咨询一下客服");
    }

    // 发出登录消息
    public async void SendLoginMessage()
    {
        SignInBtn.enabled = true;
        
        LoginResponse loginResponse = await NetManager.Instance.Login(login_userID.text, "text");

        // Every listed case cancels the pending LongTimeSave. A code outside 1 to -5 matches no
        // case, so LongTimeSave still fires at 10 s.
        switch (loginResponse.Result)
        {
            // On success the whole response goes to GameManager.OnLogin, and 白云开幕式 is not called
            // here.
            case 1:
                Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  1  ");
                Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  1 -> loginResponse.Player ->  " + loginResponse.Player.Nickname);

                CancelInvoke(nameof(LongTimeSave));
                GameManager.Instance.OnLogin(loginResponse);
                break;

            case -1:
                Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -1  ");
                CancelInvoke(nameof(LongTimeSave));

                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(293));
                GameManager.Instance.白云开幕式(1.5f);
                break;

            case -2:
                Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -2  ");
                CancelInvoke(nameof(LongTimeSave));

                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(294));
                GameManager.Instance.白云开幕式(1.5f);
                break;

            case -3:
                Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -3  ");

                CancelInvoke(nameof(LongTimeSave));


                // DF.adsTog chooses between a localized message built around the entered ID and
                // DF.QQGroup, and a fixed message that also shows the ID.
                if (DF.adsTog)
                {
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(297) + login_userID.text
                                                          + Singleton<TextDataManger>.Instance.LocalLanguageDesc(299) + DF.QQGroup);
                }
                else
                {
                    GameManager.Instance.OpenMessageBox("服务器巡逻客户端端口号: (" + login_userID.text + ") +出现高风险数据  已将您离开游戏,本次操作未封IP,未封设备,已将账号临时冻结 ,请咨询客服反馈申诉", "普通弹窗");
                }

                GameManager.Instance.白云开幕式(1.5f);

                break;

            case -4:
                Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -4  ");
                CancelInvoke(nameof(LongTimeSave));

                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(298));
                GameManager.Instance.白云开幕式(1.5f);
                break;

            case -5:
                Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -5  ");


                CancelInvoke(nameof(LongTimeSave));

                if (DF.adsTog)
                {
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(297) + login_userID.text + Singleton<TextDataManger>.Instance.LocalLanguageDesc(300) + DF.QQGroup);
                }
                else
                {
                    GameManager.Instance.OpenMessageBox("服务器巡逻客户端端口号: (" + login_userID.text + ") +出现高风险数据  已将您离开游戏,本次操作未封IP,已将账号封号!!! 请联系客服解封");
                }

                break;

        } 
        
    }


    /// <summary>
    /// Always enables the register button again and closes the panel before reporting. On 1, the
    /// new credentials are copied into the login fields so the user can sign in straight away.
    /// </summary>
    private void OnRegister(int result)
    {

        okNameBtn.enabled = true;
        registerPanel.gameObject.SetActive(false);
        if (result == 1)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(107));
            this.login_userID.text = register_userID.text;
            this.login_password.text = register_password.text;
        }
        else if (result == -1)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(319));
        }
        else if (result == -2)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(320));
        }
        else
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(321));
        }
    }

    /// <summary>
    /// true shows okClient with blue status text; false shows noClient with red.
    /// </summary>
    public void UpdateLoginUINetClient(bool tog)
    {
        if (tog == true)
        {
            netStatus.sprite = okClient;
            netInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(131);
            netInfo.color = Color.blue;
        }
        else
        {
            netStatus.sprite = noClient;
            netInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(132);
            netInfo.color = Color.red;
        }
    }
}
