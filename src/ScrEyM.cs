/*
 * Tracks every live enemy in AllEnemys and drives wave flow from an Update that does its work at
 * most every 100 ms. Each pass releases enemies to walk and runs the boss phase, which spawns when
 * the field is thin, shows progress and sends the boss-over request once the field and waves are
 * empty. It then triggers random speech and runs either normal waves or the timed loop used when
 * 当前刷波类型 is 2 or 3. Settlements go through SendWaveMessage, and the server replies are applied in
 * OnWaveOver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefendStar.Shared;
using DG.Tweening;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class ScrEyM : MonoBehaviour
{
	public List<ScrEy> AllEnemys = new List<ScrEy>();

	public int AllEyNum = 800;

	public int Boss默认产生一波敌人的最低人口数 = 10;

	public int 每次生产完成后的场上人口数;

	public int Boss阶段总波数;

	public int Boss阶段剩余波数;

	public List<Vector3> 已占格List = new List<Vector3>();

	public int 驱动发波_敌人累计死亡数;

	/// <summary>
	/// Holds the Environment.TickCount value after which Update does its next pass; completed
	/// passes push it 100 ms ahead.
	/// </summary>
	private	int nextSendTickCount = Environment.TickCount;

	private const int timeSpanMs = 100;

	public List<int> 每波敌人数量 = new List<int>();

	public static ScrEyM Ins;

	private const int ls_同屏显示最大波数 = 3;

	private float 刷波cd的时间 = 1f;

	private float 结算cd的时间 = 1f;

	[NonSerialized]
	public int 当前刷波类型;

	private int 副本结算_刷波的波数;

	private const float 副本刷波cd的时间 = 0.2f;

	private int 副本结算_刷波的波数_yg;

	private const float 副本总时长 = 60f;

	public bool 副本_已向服务器发送结算_阀;

	public Texture2D[] Textures;

	public bool 全场小兵有人正在说话阀;

	private int IteamCount;

	private void Awake()
	{
		ScrEyM.Ins = this;
		this.AllEnemys = new List<ScrEy>();
	}

	private void Update()
	{
        // Every early return below leaves nextSendTickCount unchanged, so the pass is retried on
        // the very next frame instead of after 100 ms.
        if (Environment.TickCount > nextSendTickCount)
        {
            if (GameManager.Instance.加载场景中阀 || DF.playerData.Guide)
            {
                return;
            }
            if (!ScrEyCreate.Ins.正在生产中)
            {
                // Schedules another delayed release on each pass while nothing is being produced.
                this.使_AllEy允许前进(0.2f);
            }
            if (DF.GoBoos时期阀)
            {
                // The wave index passed is the number of boss waves already used. For example, 5
                // total with 3 remaining gives index 2.
                if (this.Boss阶段剩余波数 > 0 && this.AllEnemys.Count < this.Boss默认产生一波敌人的最低人口数 && !ScrEyCreate.Ins.正在生产中)
                {
                    ScrEyCreate.Ins.CreateEy(DF.playerData.layer, 1, 0, this.Boss阶段总波数 - this.Boss阶段剩余波数);
                }
                GameController instance = GameController.Instance;
                // Progress counts only the enemies above nine. With 29 present after production
                // and 19 left, the divisor is 20 and (19 - 9) / 20 gives 50%. A divisor at or
                // below zero is forced to 1, which avoids dividing by zero or flipping the sign.
                float progressDivisor = this.每次生产完成后的场上人口数 - 9f;
                if (progressDivisor <= 0f)
                {
                    progressDivisor = 1f;
                }
                // Multiplying by 10000, truncating to int and dividing by 100 keeps two decimals,
                // so 0.12345 becomes 12.34.
                float percentLeft = (int)((this.AllEnemys.Count - 9) / progressDivisor * 10000f) / 100f;
                if (percentLeft > 100f)
                {
                    percentLeft = 100f;
                }
                // Fewer than nine enemies gives a negative value. It shows 0 only when no enemies
                // remain and 1.2 otherwise.
                if (percentLeft < 0f)
                {
                    if (this.AllEnemys.Count <= 0)
                    {
                        percentLeft = 0f;
                    }
                    else
                    {
                        percentLeft = 1.2f;
                    }
                }
                if (ScrEyCreate.Ins.正在生产中)
                {
                    instance.boss剩余百分比.text = ".................";
                }
                else
                {
                    instance.boss剩余百分比.text = percentLeft + "%";
                }
                instance.boss剩余百分比Slider.value = percentLeft / 100f;
                instance.bossMinBoNum.text = this.Boss阶段剩余波数.ToString();
                if (DF.GoBoos时期阀 && Utils.GetTimeDicByKey("定期查看在boss期间的时候有没有外挂修改数据", 1f, "剩余时间百分比") <= 0f)
                {
                    GameData.LoadingPDtByTCP(DF.playerData, 0.1f);
                }
                // Everything below runs only when the field is empty and no boss waves remain.
                if (this.AllEnemys.Count > 0 || this.Boss阶段剩余波数 > 0)
                {
                    return;
                }
                if (GameManager.Instance.加载场景中阀 || GameData.处于等待初始化流程中 || UIManageCC.Instance.ui_胜利界面已经打开阀)
                {
                    return;
                }
                // While this cooldown is running or DF.GoBoos结算请求 is set, the 出现场空了需要等1.2f观察 key
                // is passed with the 删除key mode before returning.
                if (Utils.GetTimeDicByKey("结算cd的时间", UIManageCC.Instance.onBoss时间CD间隔, "剩余时间百分比") > 0f || DF.GoBoos结算请求)
                {
                    Utils.GetTimeDicByKey("出现场空了需要等1.2f观察", 2.2f, "删除key");
                    return;
                }
                // When that countdown runs out, the boss UI is hidden, the animator state is set
                // to 2, the CD interval is raised to 2 and the boss-over request is sent.
                // OnBossOver later lowers the interval to 0.1.
                if (Utils.GetTimeDicByKey("出现场空了需要等1.2f观察", 2.2f, "倒计时") <= 0f)
                {
                    GameController.Instance.boss数量展示Group.SetActive(false);
                    if (GameController.Instance != null && GameController.Instance.goboss开场动画 != null)
                    {
                        GameController.Instance.goboss开场动画.SetInteger("booss关卡状态", 2);
                    }
                    UIManageCC.Instance.onBoss时间CD间隔 = 2f;
                    UIManageCC.Instance.SendBossOverMessage();
                    nextSendTickCount = Environment.TickCount + timeSpanMs;
                }
            }
            // Reached when the boss phase is off, or when a boss pass did not return early.
            this.小兵随机说话_业务逻辑();
            this.刷新金币UI涨进度条表现();
            // Modes 2 and 3 run the timed loop. Every other value, including the 0 that OnWaveOver
            // sets, runs normal waves.
            if (this.当前刷波类型 == 2 || this.当前刷波类型 == 3)
            {
                this.鲁大师_业务逻辑();
            }
            else
            {
                this.普通刷波_业务逻辑();
            }
            nextSendTickCount = Environment.TickCount + timeSpanMs;
        }
	}

	/// <summary>
	/// A value of -1 removes the position if it is listed. Any other value adds it only when
	/// absent, so a position added here appears only once.
	/// </summary>
	public void AddOrRemove已占格(int c增减, Vector3 vector3)
	{
		if (c增减 == -1)
		{
			if (this.已占格List.Contains(vector3))
			{
				this.已占格List.Remove(vector3);
				return;
			}
		}
		else if (!this.已占格List.Contains(vector3))
		{
			this.已占格List.Add(vector3);
		}
	}

	/// <summary>
	/// Delays the release by time seconds through Invoke by name. The flag is set on the enemies
	/// present when it fires, not those present when it was scheduled.
	/// </summary>
	public void 使_AllEy允许前进(float time)
	{
		base.Invoke("_AllEy允许前进", time);
	}

	private void _AllEy允许前进()
	{
		for (int i = 0; i < this.AllEnemys.Count; i++)
		{
			this.AllEnemys[i].EyAb.EyBool.允许行走阀 = true;
		}
	}

	/// <summary>
	/// Spawns a wave when the cooldown has elapsed, DF.GoBosskTog is false and fewer than three
	/// wave sizes are queued. The first spawn waits 1 s and later ones wait 5.5 s.
	/// </summary>
	private void 普通刷波_业务逻辑()
	{
		if (Utils.GetTimeDicByKey("刷波cd的时间", this.刷波cd的时间, "剩余时间百分比") <= 0f && 
        !DF.GoBosskTog && 
        this.每波敌人数量.Count < 3)
		{
			Utils.GetTimeDicByKey("刷波cd的时间", 1f, "删除key");
			this.刷波cd的时间 = 5.5f;
			ScrEyCreate.Ins.CreateEy(DF.playerData.layer, 0, 0, 0);
		}
		// A wave is settled once cumulative deaths reach the size at the head of the queue, and
		// the surplus carries over. For example, queue [10, 12] with 13 deaths sends one
		// settlement and leaves 3 deaths and [12]. Settlements are spaced by 结算cd的时间, which is 1 s
		// at first and 3.5 s afterwards.
		if (this.每波敌人数量.Count > 0 && this.驱动发波_敌人累计死亡数 >= this.每波敌人数量[0] && Utils.GetTimeDicByKey("结算cd的时间", this.结算cd的时间, "剩余时间百分比") <= 0f)
		{
			Utils.GetTimeDicByKey("结算cd的时间", 1f, "删除key");
			this.结算cd的时间 = 3.5f;
			this.SendWaveMessage(1, 0);
			this.驱动发波_敌人累计死亡数 -= this.每波敌人数量[0];
			this.每波敌人数量.RemoveAt(0);
			if (DF.playerData.layer > 1)
			{
				this.CheckNickName();
			}
		}
	}

	/// <summary>
	/// Adds up the value Utils.Get人口By兵种 returns for each enemy's EyAb.Name, so the total can
	/// differ from AllEnemys.Count.
	/// </summary>
	public int Get场上人口()
	{
		int population = 0;
		for (int i = 0; i < this.AllEnemys.Count; i++)
		{
			population += Utils.Get人口By兵种(this.AllEnemys[i].EyAb.Name);
		}
		return population;
	}

	/// <summary>
	/// Opens NickNamePanel only when the player name is empty or null and the panel is not already
	/// open. It is called after settlements above layer 1.
	/// </summary>
	private void CheckNickName()
	{
		if (DF.playerData.Name == string.Empty || DF.playerData.Name == null)
		{
			if (!UIManager.Instance.IsOpen(EnumUIType.NickNamePanel))
			{
				UIManager.Instance.OpenUI(EnumUIType.NickNamePanel);
			}
		}
	}

	/// <summary>
	/// The 副本总时长 timer is read with a 64.5 s length, and its value is treated as seconds left; it
	/// goes negative after expiry.
	/// </summary>
	private void 鲁大师_业务逻辑()
	{
		double secondsLeft = Utils.GetTimeDicByKey("副本总时长", 64.5f, "----");
		// The first pass at or below zero kills every enemy (-1 spares none), caps the wave count
		// at 400 and sends the result. 副本_已向服务器发送结算_阀 blocks any repeat.
		if (secondsLeft <= 0.0 && !this.副本_已向服务器发送结算_阀)
		{
			this.副本_已向服务器发送结算_阀 = true;
			this.使场上所有敌人自杀(-1);
			if (this.副本结算_刷波的波数 >= 400)
			{
				this.副本结算_刷波的波数 = 400;
			}
			this.SendWaveMessage(this.当前刷波类型, this.副本结算_刷波的波数);
			return;
		}
		// If no reply has ended the mode, the waiting panel shows from -5 s. At -10 s the panel
		// closes and BackGameScence(false) is called. Both checks repeat on every pass past those
		// points.
		if (secondsLeft <= -5.0 && this.副本_已向服务器发送结算_阀)
		{
			Debug.Log("哦!没有发请求给我也!!!!! 我干等着了!!并给服务器发消息,!");
			GameManager.Instance.ShowWaitingPanel();
		}
		if (secondsLeft <= -10.0 && this.副本_已向服务器发送结算_阀)
		{
			Debug.Log("哦!我需要重新回到某场景了,强制切走");
			GameManager.Instance.CloseWaitingPanel();
			GameManager.Instance.BackGameScence(false);
		}
		if (secondsLeft <= 60.0)
		{
			// Shows the seconds left, truncated to an integer.
			UIManageCC.Instance.倒计时.text = ((int)((int)(secondsLeft * 100.0) / 100f)).ToString();
			// The shares grow with waves times layer. With 100 waves on layer 10, high is
			// 1000/200100, shown as 0.49%, and mid is 1000/60100, shown as 1.66%. Common is the
			// remainder, shown as 97.83%; each share is cut to two decimals.
			float highShare = this.副本结算_刷波的波数 * DF.playerData.layer / (200000f + this.副本结算_刷波的波数);
			float midShare = this.副本结算_刷波的波数 * DF.playerData.layer / (60000f + this.副本结算_刷波的波数);
			float commonShare = 1f - highShare - midShare;
            commonShare *= 1f;
			UIManageCC.Instance.副_预期奖励展示.text = string.Concat(new object[]
			{
					Singleton<TextDataManger>.Instance.LocalLanguageDesc(822),
					"[",
				this.副本结算_刷波的波数,
					"]  ",
					Singleton<TextDataManger>.Instance.LocalLanguageDesc(823),
				"[",
					(int)(commonShare * 10000f) / 100f,
				"%]  ",
					Singleton<TextDataManger>.Instance.LocalLanguageDesc(824),
				"[",
					(int)(midShare * 10000f) / 100f,
				"%]  ",
					Singleton<TextDataManger>.Instance.LocalLanguageDesc(825),
				"[",
					(int)(highShare * 10000f) / 100f,
				"%]"
			});
		}
		// Spawning stops once time is up, but the settlement and timeout handling above still
		// runs.
		if (secondsLeft < 0.0)
		{
			return;
		}
		Utils.GetTimeDicByKey("副本刷波cd的时间", 副本刷波cd的时间, "剩余时间百分比");
		// A new wave starts only when the field is empty and the 0.2 s interval has elapsed. The
		// counter is incremented before CreateEy, so it equals the number of waves started.
		if (this.AllEnemys.Count > 0)
		{
			return;
		}
		if (Utils.GetTimeDicByKey("副本刷波cd的时间", 副本刷波cd的时间, "剩余时间百分比") <= 0f)
		{
			Utils.GetTimeDicByKey("副本刷波cd的时间", 1f, "删除key");
			this.副本结算_刷波的波数++;
			ScrEyCreate.Ins.CreateEy(DF.playerData.layer, this.当前刷波类型, this.副本结算_刷波的波数, 0);
		}
	}

	/// <summary>
	/// Only one enemy speaks at a time. The flag is set before 随机说话 and cleared by an Invoke 4 s
	/// later, and the speaker is always the first entry in AllEnemys.
	/// </summary>
	private void 小兵随机说话_业务逻辑()
	{
		if (!this.全场小兵有人正在说话阀 && Utils.GetTimeDicByKey("随机说话_是否需要说话CD", 1f, "倒计时") <= 0f)
        {
            if (Utils.GetYFbyBl(0.02f) && this.AllEnemys.Count > 0)
            {
                this.全场小兵有人正在说话阀 = true;
                base.Invoke("将_全场小兵有人正在说话阀设成fase", 4f);
                this.AllEnemys[0].随机说话(null);
            }
        }
        
	}

	private void 将_全场小兵有人正在说话阀设成fase()
	{
		this.全场小兵有人正在说话阀 = false;
	}

	private void 刷新金币UI涨进度条表现()
	{
	}

	/// <summary>
	/// Walks the list backward so earlier indices stay valid if an enemy leaves the list during
	/// 使这个敌人自杀. A value of -1 affects every enemy; any other value spares enemies whose EyAb.FbType
	/// equals it.
	/// </summary>
	public void 使场上所有敌人自杀(int cFbType_白名单)
	{
		for (int i = this.AllEnemys.Count - 1; i >= 0; i--)
		{
			if (cFbType_白名单 == -1 || this.AllEnemys[i].EyAb.FbType != cFbType_白名单)
			{
				this.AllEnemys[i].使这个敌人自杀();
			}
		}
		Debug.Log("结束!使场上所有敌人自杀 cFbType_白名单=" + cFbType_白名单);
	}

	/// <summary>
	/// Ignores enemies no longer in AllEnemys, so a repeat call for a removed enemy does nothing.
	/// </summary>
	public void 执行某人的火葬流程(ScrEy cScrEnemy, int cTrID)
	{
		if (!this.AllEnemys.Contains(cScrEnemy))
		{
			return;
		}
		cScrEnemy.火化流程(cTrID);
	}

	public void 丛列表移除某个敌人(ScrEy cScrEnemy)
	{
		if (this.AllEnemys.Contains(cScrEnemy))
		{
			this.AllEnemys.Remove(cScrEnemy);
		}
	}

	public void 将所有小兵对塔的额外攻击移除(int cTrId)
	{
		for (int i = 0; i < this.AllEnemys.Count; i++)
		{
			this.AllEnemys[i].EyAb.对塔的额外攻击移除(cTrId);
		}
	}

	/// <summary>
	/// Returns a new list of the enemies within cRg of the tower, boundary included. The list is
	/// empty when none are in range.
	/// </summary>
	public List<ScrEy> GetAbleAttRGEys(Transform cTrTransfrom, float cRg)
	{
		return (from t in this.AllEnemys
			where cRg >= Vector3.Distance(t.transform.position, cTrTransfrom.position)
			select t).ToList<ScrEy>();
	}

	/// <summary>
	/// Modes 2 and 3 reset 当前刷波类型 to 0, pass 副本总时长 with the 删除key mode and start cooldown timers of
	/// 902 s and 3602 s. Mode 3 also awards no coin. Type 1 posts one chat line per named drop, and
	/// every other type goes to AwardIteam.
	/// </summary>
	public void OnWaveOver(int type, long getCoin, long totalCoin, long getDiamond, long totalDiamond, List<int> iteams)
	{
		if (NewMainPanel.instance && NewMainPanel.instance.ludashi_Title_Image)
		{
			NewMainPanel.instance.ludashi_Title_Image.gameObject.SetActive(false);
		}
		if (GameManager.Instance.waitingPanel.gameObject.activeSelf)
		{
			GameManager.Instance.CloseWaitingPanel();
		}
		long awardCoin = getCoin;
		switch (type)
		{
		case 2:
			this.当前刷波类型 = 0;
			Utils.GetTimeDicByKey("副本总时长", 1f, "删除key");
			TimerManager.Instance.AddTimer("LuMasterCD", 902f, delegate
			{
			});
			break;
		case 3:
			awardCoin = 0L;
			this.当前刷波类型 = 0;
			Utils.GetTimeDicByKey("副本总时长", 1f, "删除key");
			TimerManager.Instance.AddTimer("SkillBookSeaCD", 3602f, delegate
			{
			});
			break;
		}
		// A total replaces the local gold or diamonds only when it is nonzero and not lower than
		// the current value, so the local values never decrease here.
		if (totalCoin != 0L && totalCoin >= DF.playerData.DataGold)
		{
			DF.playerData.DataGold = totalCoin;
			ScrUIRightPanle.Instance.刷新UI金币();
		}
		if (totalDiamond != 0L && totalDiamond >= DF.playerData.Diamond)
		{
			DF.playerData.Diamond = totalDiamond;
		}
		if (iteams != null && iteams.Count > 0)
		{
			GameManager.Instance.BackPackAddIteamList(iteams);
		}
		else
		{
			// A null list is replaced by an empty one, so the calls below receive a non-null list.
			iteams = new List<int>();
		}
		if (type != 1)
		{
			GameManager.Instance.AwardIteam(type, awardCoin, getDiamond, iteams, false);
			return;
		}
		if (iteams.Count > 0)
		{
			using (IEnumerator<string> enumerator = (from itemName in iteams.Select(new Func<int, string>(GameData.GetIteamName))
			where !string.IsNullOrEmpty(itemName)
			select itemName).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string dropName = enumerator.Current;
					string chatLine = string.Empty;
					// Later matches overwrite earlier ones, so a name containing several markers
					// takes the color of the last match.
					if (dropName.Contains("普通"))
					{
                        chatLine = "恭喜!在挂机时,掉落了[ <color=#76EE00>" + dropName + "</color> ]";
					}
					if (dropName.Contains("高级"))
					{
                        chatLine = "恭喜!在挂机时,掉落了[ <color=#1C86EE>" + dropName + "</color> ]";
					}
					if (dropName.Contains("极品"))
					{
                        chatLine = "恭喜!在挂机时,掉落了[ <color=#CD2626>" + dropName + "</color> ]";
					}
					ChatPanel.Instance.SystemMessageHandle("<color=#FFB90F>系统：</color>" + chatLine);
				}
			}
		}
	}

	/// <summary>
	/// Follows the same flow as the list overload but takes item id to count pairs. For type 1 it
	/// shows each drop as a HUD line instead of a chat line.
	/// </summary>
	public void OnWaveOver(int type, long getCoin, long totalCoin, long getDiamond, long totalDiamond, Dictionary<int, int> itemDic)
	{
		NewMainPanel.instance.ludashi_Title_Image.gameObject.SetActive(false);
		if (GameManager.Instance.waitingPanel.gameObject.activeSelf)
		{
			GameManager.Instance.CloseWaitingPanel();
		}
		long awardCoin = getCoin;
		switch (type)
		{
		case 2:
			this.当前刷波类型 = 0;
			Utils.GetTimeDicByKey("副本总时长", 1f, "删除key");
			TimerManager.Instance.AddTimer("LuMasterCD", 902f, delegate
			{
			});
			break;
		case 3:
			awardCoin = 0L;
			this.当前刷波类型 = 0;
			Utils.GetTimeDicByKey("副本总时长", 1f, "删除key");
			TimerManager.Instance.AddTimer("SkillBookSeaCD", 3602f, delegate
			{
			});
			break;
		}
		if (totalCoin != 0L && totalCoin >= DF.playerData.DataGold)
		{
			DF.playerData.DataGold = totalCoin;
			ScrUIRightPanle.Instance.刷新UI金币();
		}
		if (totalDiamond != 0L && totalDiamond >= DF.playerData.Diamond)
		{
			DF.playerData.Diamond = totalDiamond;
		}
		if (itemDic != null && itemDic.Count > 0)
		{
			GameManager.Instance.BackPackAddIteamList(itemDic);
		}
		else
		{
			itemDic = new Dictionary<int, int>();
		}
		if (type != 1)
		{
			GameManager.Instance.AwardIteam(type, awardCoin, getDiamond, itemDic, false);
			return;
		}
		if (itemDic.Count > 0)
		{
			foreach (KeyValuePair<int, int> keyValuePair in itemDic)
			{
				GameManager.Instance.ShowHUD("恭喜!在挂机时,掉落了[ <color=#76EE00>" + GameData.GetIteamName(keyValuePair.Key) + "</color> ]");
			}
		}
	}

	/// <summary>
	/// Setting ui_胜利界面已经打开阀 makes Update's boss-end check return early, so the boss-over request is
	/// not sent again while the panel is open.
	/// </summary>
	public void OnBossOver(BossEndResponse info)
	{
		UIManageCC.Instance.onBoss时间CD间隔 = 0.1f;
		ScrUIRightPanle.Instance.刷新塔的各项属性();
		UIManageCC.Instance.ui_胜利界面已经打开阀 = true;
		UIManager.Instance.OpenUI(EnumUIType.layerPanel);
		LayerUpPanel.instance.UpdatePanelInfo(info.GetGold, info.GetDiamond, info.ItemDic, true);
	}

	/// <summary>
	/// Same as the overload above, but with zero gold and diamonds and no items.
	/// </summary>
	public void OnBossOver()
	{
		UIManageCC.Instance.onBoss时间CD间隔 = 0.1f;
		ScrUIRightPanle.Instance.刷新塔的各项属性();
		UIManageCC.Instance.ui_胜利界面已经打开阀 = true;
		UIManager.Instance.OpenUI(EnumUIType.layerPanel);
		LayerUpPanel.instance.UpdatePanelInfo(0L, 0L, new Dictionary<int, int>(), true);
	}

	/// <summary>
	/// For each enemy, picks the nearest attackable tower for its AimV3 and marks whether that
	/// tower lies strictly within AtkRG of AimV3. The results are stored both on EyAb and in
	/// 临时准备打的TrId and 临时我是否能攻击.
	/// </summary>
	public void 遍历所有小兵的目标点和是否能攻击()
	{
		for (int i = 0; i < this.AllEnemys.Count; i++)
		{
			ScrEy scrEy = this.AllEnemys[i];
			scrEy.EyAb.准备打的TrId = scrEy.返回最近可攻击的塔By准备前往的目标点(scrEy.AimV3);
			scrEy.临时准备打的TrId = scrEy.EyAb.准备打的TrId;
			if (Vector3.Distance(ScrTrM.Ins.Tr_z[scrEy.EyAb.准备打的TrId].transform.position, scrEy.AimV3) < scrEy.EyAb.AtkRG)
			{
				scrEy.EyAb.EyBool.我分配的目标是否能够攻击 = true;
				scrEy.临时我是否能攻击 = true;
			}
			else
			{
				scrEy.EyAb.EyBool.我分配的目标是否能够攻击 = false;
				scrEy.临时我是否能攻击 = false;
			}
		}
	}

	/// <summary>
	/// With type 999, every enemy not dying is refreshed first. Then, c寻找的个数 times, it refreshes
	/// the last enemy in the list that has reached its target, is not dying, cannot attack its
	/// target and is not a boss. When none qualifies, the last enemy is used, so one enemy can be
	/// refreshed repeatedly.
	/// </summary>
	public void 寻找闲人向前移动(int c寻找的个数, int type = 1)
	{
		if (type == 999)
		{
			for (int i = this.AllEnemys.Count - 1; i >= 0; i--)
			{
				if (!this.AllEnemys[i].EyAb.EyBool.正在死亡)
				{
					this.AllEnemys[i].从新刷新该往哪去的YW();
				}
			}
		}
		for (int i = 0; i < c寻找的个数; i++)
		{
			if (this.AllEnemys.Count > 0)
			{
				ScrEy chosenEnemy = this.AllEnemys[this.AllEnemys.Count - 1];
				for (int j = this.AllEnemys.Count - 1; j >= 0; j--)
				{
					ScrEy candidate = this.AllEnemys[j];
					if (candidate.EyAb.EyBool.抵达过目标点 && !candidate.EyAb.EyBool.正在死亡 && !candidate.EyAb.EyBool.我分配的目标是否能够攻击 && !candidate.EyAb.IsBoss)
					{
						chosenEnemy = candidate;
						break;
					}
				}
				chosenEnemy.从新刷新该往哪去的YW();
			}
		}
	}

	/// <summary>
	/// Runs as async void, so callers such as 普通刷波_业务逻辑 carry on before the reply arrives.
	/// </summary>
	public async void SendWaveMessage(int _type, int _waveNum)
    {
        switch (_type)
        {
            case 1:
            {
                WaveResponse response1 = await NetManager.Instance.GameService.WaveEnd();
                // Result -1 returns the player to the start panel with a message and applies no
                // rewards.
                if (response1.Result == -1)
                {
                    GameManager.Instance.BackStartPanel();
                    GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(326), 80, 1f);
                    return;
                }
                // An ItemId of zero or below passes an empty drop list.
                if (response1.ItemId <= 0)
                    this.OnWaveOver(1, response1.GetGold, response1.Gold, 0L, 0L, new List<int>());
                else
                    this.OnWaveOver(1, response1.GetGold, response1.Gold, 0L, 0L, new List<int>()
                    {
                        response1.ItemId
                    });
                break;
            }
            case 2:
                LuMasterResponse response = await NetManager.Instance.GameService.LuMaterEnd(_waveNum);
                // Results -1, -2 and -3 each play the same alert sound and show a HUD message
                // without applying rewards. Any other value updates DF.LuMasterLeftTimes and
                // applies the result as type 2.
                switch (response.Result)
                {
                    case -1:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(353));
                        return;
                    case -2:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD("鲁大师次数不足");
                        return;
                    case -3:
                        AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                        GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(105));
                        return;
                    default:
                        DF.LuMasterLeftTimes = response.LuMasterTimes;
                        this.OnWaveOver(2, response.GetGold, response.Gold, response.GetDiamond, response.Diamond,
                            response.ItemDic);
                        break;
                }

                break;
            case 3:
                break;
        }
    }
}
