/*
 * Fills the chat panel's tab labels, send label and input placeholder with localized text when the
 * panel starts, and picks a tab font size from the language setting. Awake stores the component in
 * the static instance, so other code can reach it and call the public Langue again.
 */
using UnityEngine;
using UnityEngine.UI;
using MagicOnion.Client;
using MagicOnion;
using LitJson;

public class ChatText : MonoBehaviour {

	public Text zongheBtnText;	//综合
	public Text systemBtnText;	//系统
	public Text playerBtnText;	//玩家
	public Text teamBtnText;	//队伍
	public Text sendBtnText;	//发送

	public Image chat;			//聊天界面按钮
	public Sprite chineseChat;	//中文聊天按钮
	public Sprite eenglishChat;	//英文聊天按钮

	public Text inputFiledText;	//请输入聊天内容
	public static ChatText instance;
	void Awake(){
		instance = this;
	}
	void Start () {
		Langue ();	
	}

	public void Langue(){
		zongheBtnText.text = TextDataManger.Instance.LocalLanguageDesc (492);
		systemBtnText.text = TextDataManger.Instance.LocalLanguageDesc (493);
		playerBtnText.text = TextDataManger.Instance.LocalLanguageDesc (494);
		teamBtnText.text = TextDataManger.Instance.LocalLanguageDesc (495);
		sendBtnText.text = TextDataManger.Instance.LocalLanguageDesc (496);

		inputFiledText.text = TextDataManger.Instance.LocalLanguageDesc (774);

		// A DF.language of 0 gives the four tab labels size 36, and any other value gives 12. The
		// send label keeps the size set in the scene.
		if (DF.language == 0) {
			zongheBtnText.fontSize = 36;
			systemBtnText.fontSize = 36;
			playerBtnText.fontSize = 36;
			teamBtnText.fontSize = 36;
		} else {
			zongheBtnText.fontSize = 12;
			systemBtnText.fontSize = 12;
			playerBtnText.fontSize = 12;
			teamBtnText.fontSize = 12;
		}
	}
}
