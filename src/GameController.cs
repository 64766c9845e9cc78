/*
 * Runs the gameplay scene. Start branches on DF.playerData.Guide: during the guide it plays the
 * intro animation and narration. Otherwise it schedules the floor announcement, starts the
 * background-music rotation, loads DF.pDt, attaches confirmation dialogs to the boss buttons and
 * enables the FPS display. Update runs at most once per 100 ms of TickCount and acts only during
 * the guide. After 20.167 s of scene time, when no scene is loading, it requests the guide state
 * from the server and returns to the game scene.
 */
using DefendStar;
using DefendStar.Shared;
using Grpc.Core;
using MagicOnion;
using MagicOnion.Client;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public static GameController Instance;    //静态引用
    public Transform GameAction动画;
    public Transform 加载播报层数UI;
    public GameObject 小兵节点;
    public List<GameObject> 地面list = new List<GameObject>();
    public bool 背景音乐循环阀 =true;
    /// <summary>
    /// This holds the TickCount, in milliseconds, before which Update does nothing.
    /// </summary>
    private int nextSendTickCount = System.Environment.TickCount;
    public float ls_新手引导的黑屏时间_戳;
    public Transform 死亡清场特效;
    public Transform eff_center;
    public Transform eff_6_Hit;
    public Transform eff_6_Bulluet;
    public Animator goboss开场动画;
    public FPS fPS;
    public GameObject camera_Main;
    const int timeSpanMs = 100;                                         //每帧经历的时间
    /// <summary>
    /// The value starts at 0, so the first rotation plays 背景_音乐1.
    /// </summary>
    private int 当前播放音乐ID;
    public GameObject boss数量展示Group;
    public Slider boss剩余百分比Slider;
    public TextMeshProUGUI boss剩余百分比;
    public TextMeshProUGUI bossMaxBoNum;
    public TextMeshProUGUI bossMinBoNum;
    public Button boss下一波Btn;
    public Button boss退出Btn;
    public TextMeshProUGUI boss层数Text;
    void Awake()
    {
        Instance = this;
        小兵节点 = new GameObject("小兵节点_");
         ls_新手引导的黑屏时间_戳 = Time.time;
    }

    // Start is called before the first frame update
    void Start()
    {
        GameManager.Instance.SupplementOrder();
        GameData.Set4个塔初始TrHpCur_z();
        if (DF.playerData.Guide == true)                                              
        {
            Debug.Log("新手引导旁白");
            GameAction动画.gameObject.SetActive(true);
           	AudioManager.Instance.PlaySpecalAudioEffect("新手引导旁白", 0.5f);
        }
        else
        {
            Invoke("UI播报当前层数", 0.8f);
            GameData.处于等待初始化流程中 = false;
            Invoke_背景音乐();
            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10);
            boss下一波Btn.onClick.AddListener(()=> 
            {
            	GameManager.Instance.OpenMessageBox("是否确认生成下一波敌人?", "boss下一波Btn");
            	});
            boss退出Btn.onClick.AddListener(()=> 
            {
            	GameManager.Instance.OpenMessageBox("是否提前死亡?", "boss退出Btn");
            	});
            显示与隐藏FPS(true);
        }
    }
    private void Invoke_背景音乐()
    {
        // Setting the switch to false ends the rotation at the next scheduled call.
        if (背景音乐循环阀 == false)
        	return;
        当前播放音乐ID++;
        // The track number cycles 1, 2, 3, 4, 1.
        if (当前播放音乐ID > 4)
        {
            当前播放音乐ID = 1;
        }
         AudioManager.Instance.PlayBGAudio("背景_音乐" + 当前播放音乐ID, 2f);
         // The next call is scheduled after this clip's length, so the track changes as the
         // looping one completes. It keeps being scheduled even while background music is off.
         Invoke("Invoke_背景音乐", AudioManager.Instance.CheckClip("背景_音乐" + 当前播放音乐ID).length);
    }
    private void OnChat()
    {
    }
    void Update()
    {
    	if (Environment.TickCount <= nextSendTickCount)
        {
		    return;
        }
    	if (DF.playerData.Guide == false)
                return;
        // The timestamp is only set in Awake here. If Awake ran at t=3.0, this triggers from
        // t=23.167 onward.
        if (Time.time - ls_新手引导的黑屏时间_戳 >= 20.167f && GameManager.Instance.加载场景中阀 == false && DF.playerData.Guide == true)                       //新手引导每层刷新一次时间戳
        {
            DF.需要新手提示没有引导的阀 = true;
        	// The request is not awaited, so BackGameScence runs before Guide is updated from the
        	// server's reply.
        	GetGuideAsync();
            GameManager.Instance.BackGameScence(false);
		}
		nextSendTickCount = Environment.TickCount + timeSpanMs;
    }
    
    public async void GetGuideAsync()
    {
        bool response = await NetManager.Instance.GameService.GetGuide();
        DF.playerData.Guide = response;
    }
    private void UI播报当前层数()
    {
        var _myui = GameObject.Instantiate(加载播报层数UI);
        _myui.SetParent(UIManageCC.Instance.CanvasGameo.transform,false);
        // Builds the label from localized texts 726, 710 and 727 around the current layer number.
        _myui.Find("Ant").Find("Text").GetComponent<Text>().text = (TextDataManger.Instance.LocalLanguageDesc(726) + "  ： " + TextDataManger.Instance.LocalLanguageDesc(710)+" "+DF.playerData.layer+" " + TextDataManger.Instance.LocalLanguageDesc(727));
    }
    public void 显示与隐藏FPS(bool c阀)
    {
        // Enables or disables the FPS component.
        fPS.enabled = c阀;
    }
    public void 使某地形打开(int c层数)
    {
    	地面list[0].SetActive(true);
    }
}
