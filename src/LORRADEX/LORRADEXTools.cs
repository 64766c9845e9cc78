/*
 * Static helpers that move game data between server response objects and the client's shared
 * state, reached through DF and GameData. Towers from a response are placed into four team slots
 * by TowerType and then copied field by field into PlayerData arrays. Most of those values also
 * get a mirror array holding the value plus 999. Later updates either patch those arrays by slot
 * or change the matching TowerEntity in DF.TowerEntityBps in place. Trade data is filed into
 * DF.tradingsDic and a blacklist and then split into market pages, so ChangeTradingsDicData must
 * run before DisposeMarketIteamInfo; backpack items are grouped and paged the same way. The
 * remaining methods compute prices, reward ranges, enemy stats and multipliers from fixed tables.
 */
using System;
using System.Collections.Generic;
using DefendStar.Shared;
using ZendaNix;
using UnityEngine;
namespace LORRADEX {
public static class LORRADEXTools
{
	/// <summary>
	/// Maps 1 to 5 onto a multiplier that rises by 0.1 per step, from 1 → 0.8 up to 5 → 1.2. Any
	/// other input, including 0 or 6, falls back to 0.8, so out-of-range values behave like 1. The
	/// results fill the PH arrays that APAllNum multiplies by.
	/// </summary>
	public static float PHTranslate(int num)
	{
		switch (num)
		{
			case 1:
				return 0.8f;
			case 2:
				return 0.9f;
			case 3:
				return 1f;
			case 4:
				return 1.1f;
			case 5:
				return 1.2f;
			default:
				return 0.8f;
		}
	}


	/// <summary>
	/// ap属性总量计算
	/// </summary>
	public static double APAllNum()
	{
		// Both the talent record and the PH multiplier are indexed by the current GameData.tid, so
		// tid must be a valid slot: 0 to 3 for the four-entry collections built by
		// ChangeTDClientToPlayData.
		ZzTr with = DF.playerData.ZzTrList[GameData.tid];
		// Only the four maximum talents count here; current talents are ignored, unlike in
		// XHQAPAllNum.
		double num = with.HpMax + with.AtkMax + with.AtkSPMax + with.AtkRGMax;
		// Example: maximum talents of 1.2, 1.0, 0.9 and 0.9 sum to 4.0, and with PH 1.1 the result
		// is 1000 × 4.0 × 1.1 = 4400.
		return 1000 * num * DF.playerData.PH[GameData.tid];
	}

	public static double APAllNum(int trid)
	{
		ZzTr with = DF.playerData.ZzTrList[trid];
		double num = with.HpMax + with.AtkMax + with.AtkSPMax + with.AtkRGMax;
		// The talents and PH both come from trid.
		return 1000 * num * DF.playerData.PH[trid];
	}

	/// <summary>
	/// Same formula as the parameterless overload, but the caller supplies the maxima. The PH
	/// factor still comes from the GameData.tid slot, not from whichever tower the values belong
	/// to.
	/// </summary>
	public static double APAllNum(double HpMax, double AtkMax, double AtkSPMax, double AtkRGMax)
	{
		double num = HpMax + AtkMax + AtkSPMax + AtkRGMax;
		return 1000 * num * DF.playerData.PH[GameData.tid];
	}

	public static double APAllNum(TowerCase towerCase)
	{
		// The TowerCase's four Max*Talent fields take the place of the ZzTr maxima, while PH is
		// again read from the GameData.tid slot.
		double num = towerCase.MaxHpTalent + towerCase.MaxAtkTalent + towerCase.MaxSpeedTalent + towerCase.MaxRoundTalent;
		return 1000 * num * DF.playerData.PH[GameData.tid];
	}

	public static double XHQAPAllNum(PlayerDataXhq data)
	{
		// Uses the current talents rather than the maxima and takes the multiplier from the data
		// object itself instead of DF.playerData, so no tower slot needs to be selected.
		double num = data.ZzTr.Hp + data.ZzTr.Atk + data.ZzTr.AtkSP + data.ZzTr.AtkRG;
		return 1000 * num * data.PH;
	}

	/// <summary>
	/// Picks one multiplier from the rank and shows it in a message box; nothing is stored.
	/// </summary>
	public static void RankMessageBoxShow(int rank)
	{
		// Starts at 1, so a rank that matches no band, such as 0 or a negative value, shows a 1x
		// multiplier.
		float num = 1f;
		if (rank >= 500001)
		{
			num = 1f;
		}
		else if (10001 <= rank && rank <= 50000)
		{
			num = 1.1f;
		}
		else if (5001 <= rank && rank <= 10000)
		{
			num = 1.2f;
		}
		else if (1001 <= rank && rank <= 5000)
		{
			num = 1.3f;
		}
		else if (500 <= rank && rank <= 1000)
		{
			num = 1.4f;
		}
		else if (51 <= rank && rank <= 500)
		{
			num = 1.5f;
		}
		else if (11 <= rank && rank <= 50)
		{
			num = 2.5f;
		}
		else if (2 <= rank && rank <= 10)
		{
			num = 4f;
		}
		else if (rank == 1)
		{
			num = 5f;
		}
		// The same num is concatenated into all four lines, so every listed drop rate shows the
		// same multiplier.
		string text = "您目前:  挂机物品掉率 : " + num + " 倍 \n鹿大师掉率 : " + num + " 倍 \nGOBOSS物品掉率 : " + num + " 倍 \n技能书大海掉率 : " + num + " 倍 \n";
		GameManager.Instance.OpenMessageBox(text, 80, 1f, "普通弹窗", null, false);
	}

	/// <summary>
	/// 改变活动信息
	/// </summary>
	public static void ChangeActivityOnlineData(string str)
	{
		Debug.Log(str);
		// An empty string returns before anything is touched, so DF.onlineStage and
		// DF.actOnlineTimeList keep their previous contents and the panel is not refreshed.
		if (str == string.Empty)
		{
			return;
		}
		int[] onlineStages = Utils.Str2IntList(str);
		// The parsed stages replace the previous contents of DF.onlineStage completely rather than
		// being merged into them.
		DF.onlineStage.Clear();
		for (int i = 0; i < onlineStages.Length; i++)
		{
			DF.onlineStage.Add(onlineStages[i]);
		}
		// rewardNames and targetSeconds are parallel arrays: 600, 1800, 3600 and 7200 seconds are
		// 10, 30, 60 and 120 minutes, paired with entry i of the names. Extend both together,
		// because the loop runs over rewardNames.Length and reads targetSeconds at the same index.
		string[] rewardNames = new string[4] { "在线10分钟:奖励塑66: 5个", "在线30分钟:奖励初级技能书10本", "在线1小时:奖励初级丹药10颗", "在线2小时:奖励中级技能书1本" };
		int[] targetSeconds = new int[4] { 600, 1800, 3600, 7200 };
		// The reward list is rebuilt from these constants on every call that passes the empty
		// check, so it does not grow across calls.
		DF.actOnlineTimeList.Clear();
		for (int i = 0; i < rewardNames.Length; i++)
		{
			ActivityOnlineTime activityOnlineTime = new ActivityOnlineTime();
			activityOnlineTime.name = rewardNames[i];
			// type is the 1-based position, so the first reward gets type 1 and the last gets type
			// 4.
			activityOnlineTime.type = i + 1;
			activityOnlineTime.targetTime = targetSeconds[i];
			DF.actOnlineTimeList.Add(activityOnlineTime);
		}
		// The refresh runs only when the panel instance exists and UIManager reports it open;
		// otherwise the new data sits in DF until the panel next reads it.
		if (ActivityPanel.Instance != null && UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
		{
			ActivityPanel.Instance.UpdateActivityInfo();
		}
	}


	public static void ChangeTowerInfo(int code, string info)
	{
	}

	/// <summary>
	/// Overwrites every per-tower array of DF.playerData at slot code from one TowerEntity. code is
	/// a slot index (0–3 for the arrays built by ChangeTDClientToPlayData), not the tower's Id.
	/// Unlike the long overload, it leaves trName, ObjectIds and liuliuNumData untouched.
	/// </summary>
	public static void ChangeTowerInfo(int code, TowerEntity info)
	{
		PlayerData playerData = DF.playerData;
		playerData.AttRGSpot[code] = info.AtkRgPoints;
		playerData.AttSpot[code] = info.AtkPoints;
		playerData.AttSPSpot[code] = info.AtkSpPoints;
		playerData.HpCur[code] = info.Hp;
		playerData.HpSpot[code] = info.HpPoints;
		playerData.Lever[code] = info.Level;
		playerData.SpotSurplus[code] = info.Points;
		// Each *_yg field stores the plain value plus 999, and every writer in this file sets both
		// together. For example, 12 unspent points give SpotSurplus 12 and SpotSurplus_yg 1011.
		playerData.SpotSurplus_yg[code] = info.Points + 999;
		// A new TowerSkills replaces the slot's entry, and its towerID is the slot index rather
		// than the tower's Id.
		playerData.skills[code] = new TowerSkills
		{
			towerID = code,
			skills = info.SkillList
		};
		playerData.SkMaxNum[code] = info.SlotNum;
		// ZzTrList gets a new object instead of an updated one, so code still holding the previous
		// ZzTr keeps the old values.
		playerData.ZzTrList[code] = new ZzTr
		{
			Hp = info.HpTalent,
			HpMax = info.MaxHpTalent,
			Atk = info.AtkTalent,
			AtkMax = info.MaxAtkTalent,
			AtkSP = info.AtkSpTalent,
			AtkSPMax = info.MaxAtkSpTalent,
			AtkRG = info.AtkRgTalent,
			AtkRGMax = info.MaxAtkRgTalent
		};
		// Each talent mirror adds 999f to the plain talent; for example, an HpTalent of 1.2 gives
		// about 1000.2.
		playerData.ZzTrList_yg[code] = new ZzTr
		{
			Hp = info.HpTalent + 999f,
			HpMax = info.MaxHpTalent + 999f,
			Atk = info.AtkTalent + 999f,
			AtkMax = info.MaxAtkTalent + 999f,
			AtkSP = info.AtkSpTalent + 999f,
			AtkSPMax = info.MaxAtkSpTalent + 999f,
			AtkRG = info.AtkRgTalent + 999f,
			AtkRGMax = info.MaxAtkRgTalent + 999f
		};
		// PeachHeart goes through PHTranslate, so an out-of-range value stores 0.8 and its mirror
		// about 999.8.
		playerData.PH[code] = PHTranslate(info.PeachHeart);
		playerData.PH_yg[code] = PHTranslate(info.PeachHeart) + 999f;
		// Growth is cast to float before it is stored, and the mirror adds 999f to that cast
		// value.
		playerData.PH1[code] = (float)info.Growth;
		playerData.PH1_yg[code] = (float)info.Growth + 999f;
		playerData.AttRGSpot_yg[code] = info.AtkRgPoints + 999;
		playerData.AttSpot_yg[code] = info.AtkPoints + 999;
		playerData.AttSPSpot_yg[code] = info.AtkSpPoints + 999;
		playerData.HpSpot_yg[code] = info.HpPoints + 999;
		playerData.isvariation[code] = info.Variation;
		Debug.Log(" 结束 = ============================================================");
	}

	/// <summary>
	/// Finds the slot whose ObjectIds entry equals trID and overwrites it as the int overload does,
	/// plus the name, object id and wash counts. The loop does not stop at a match, so every slot
	/// holding trID is updated; with no match nothing changes and nothing is logged.
	/// </summary>
	public static void ChangeTowerInfo(long trID, TowerEntity info)
	{
		for (int i = 0; i < DF.playerData.ObjectIds.Length; i++)
		{
			if (DF.playerData.ObjectIds[i] == trID)
			{
				PlayerData playerData = DF.playerData;
				playerData.AttRGSpot[i] = info.AtkRgPoints;
				playerData.AttSpot[i] = info.AtkPoints;
				playerData.AttSPSpot[i] = info.AtkSpPoints;
				playerData.HpCur[i] = info.Hp;
				playerData.HpSpot[i] = info.HpPoints;
				playerData.Lever[i] = info.Level;
				playerData.SpotSurplus[i] = info.Points;
				playerData.SpotSurplus_yg[i] = info.Points + 999;
				Debug.Log(" DF.playerData.SpotSurplus[code] = " + DF.playerData.SpotSurplus[i] + "   towmInfo.unUserPoint = " + info.Points);
				playerData.skills[i] = new TowerSkills
				{
					towerID = i,
					skills = info.SkillList
				};
				playerData.SkMaxNum[i] = info.SlotNum;
				playerData.ZzTrList[i] = new ZzTr
				{
					Hp = info.HpTalent,
					HpMax = info.MaxHpTalent,
					Atk = info.AtkTalent,
					AtkMax = info.MaxAtkTalent,
					AtkSP = info.AtkSpTalent,
					AtkSPMax = info.MaxAtkSpTalent,
					AtkRG = info.AtkRgTalent,
					AtkRGMax = info.MaxAtkRgTalent
				};
				playerData.ZzTrList_yg[i] = new ZzTr
				{
					Hp = info.HpTalent + 999f,
					HpMax = info.MaxHpTalent + 999f,
					Atk = info.AtkTalent + 999f,
					AtkMax = info.MaxAtkTalent + 999f,
					AtkSP = info.AtkSpTalent + 999f,
					AtkSPMax = info.MaxAtkSpTalent + 999f,
					AtkRG = info.AtkRgTalent + 999f,
					AtkRGMax = info.MaxAtkRgTalent + 999f
				};
				playerData.PH[i] = PHTranslate(info.PeachHeart);
				playerData.PH_yg[i] = PHTranslate(info.PeachHeart) + 999f;
				playerData.PH1[i] = (float)info.Growth;
				playerData.PH1_yg[i] = (float)info.Growth + 999f;
				playerData.AttRGSpot_yg[i] = info.AtkRgPoints + 999;
				playerData.AttSpot_yg[i] = info.AtkPoints + 999;
				playerData.AttSPSpot_yg[i] = info.AtkSpPoints + 999;
				playerData.HpSpot_yg[i] = info.HpPoints + 999;
				playerData.isvariation[i] = info.Variation;
				playerData.trName[i] = info.Name;
				// ObjectIds[i] becomes info.Id. If info.Id differs from trID, the slot is rekeyed
				// and later calls must pass the new Id.
				playerData.ObjectIds[i] = info.Id;
				// WashTime is read by position: index 0 into su66, 1 into tie66 and 2 into jin66.
				// It therefore needs at least three entries.
				playerData.liuliuNumData[i] = new liuliuNum
				{
					jin66 = info.WashTime[2],
					tie66 = info.WashTime[1],
					su66 = info.WashTime[0]
				};
				Debug.Log("   ============================================================");
				Debug.Log("   ============================================================");
				Debug.Log("   ============================================================");
				Debug.Log("   ============================================================");
				// Each log line wraps a maximum talent in a Unity rich-text color tag whose hex
				// value comes from Utils.资质颜色十进制. These lines affect only the console.
				Debug.Log("->" + $"<color=#{Utils.资质颜色十进制(info.MaxHpTalent)}>生命 <{info.MaxHpTalent}>  </color>");
				Debug.Log("->" + $"<color=#{Utils.资质颜色十进制(info.MaxAtkTalent)}>攻击 <{info.MaxAtkTalent}>  </color>");
				Debug.Log("->" + $"<color=#{Utils.资质颜色十进制(info.MaxAtkSpTalent)}>攻速 <{info.MaxAtkSpTalent}>  </color>");
				Debug.Log("->" + $"<color=#{Utils.资质颜色十进制(info.MaxAtkRgTalent)}>范围 <{info.MaxAtkRgTalent}>  </color>");
				// Slot counts of 8 or more are logged in one color, 6 or 7 in white, and lower
				// counts as plain text; SlotNum 7, for example, takes the white branch.
				if (info.SlotNum >= 8)
				{
					Debug.Log("->" + $"<color=#E8FF00>技能书 <{info.SlotNum}>  </color>");
				}
				else if (info.SlotNum >= 6)
				{
					Debug.Log("->" + $"<color=#FFFFFF>技能书 <{info.SlotNum}>  </color>");
				}
				else
				{
					Debug.Log(" info.SlotNum " + info.SlotNum);
				}
				Debug.Log(" 结束 = ============================================================");
			}
		}
	}

	/// <summary>
	/// Walks the lists of DF.TowerEntityBps in order and returns the first entity whose Id equals
	/// trid, or null when none matches, so callers must handle null.
	/// </summary>
	public static TowerEntity GetTowerEntityData(long trid)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Same search as GetTowerEntityData, but it renames the found entity in place, so every holder
	/// of that reference sees the new name. It returns null and changes nothing if trid is absent.
	/// </summary>
	public static TowerEntity ChangeTowerEntityName(long trid, string name)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					item.Name = name;
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Visits every entity without stopping early, clearing IsEquip on orID and setting it on
	/// nowID. result starts as a new empty TowerEntity, so when nowID is not found the caller gets
	/// that placeholder instead of null.
	/// </summary>
	public static TowerEntity ChangeTowerEntityPlayed(long orID, long nowID)
	{
		TowerEntity result = new TowerEntity();
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == orID)
				{
					item.IsEquip = false;
					// The orID test runs first and continues, so an item whose Id equals both orID
					// and nowID is left unequipped and is not returned.
					continue;
				}
				if (item.Id == nowID)
				{
					item.IsEquip = true;
					result = item;
					continue;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// points needs at least six values in this order: level, unspent points, then hp, attack,
	/// attack-speed and range points. For example, {5, 3, 2, 1, 0, 0} sets level 5 with 3 points
	/// left and 2 in hp.
	/// </summary>
	public static TowerEntity ChangeTowerEntityLevelUp(long trid, int[] points)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					item.Level = points[0];
					item.Points = points[1];
					item.HpPoints = points[2];
					item.AtkPoints = points[3];
					item.AtkSpPoints = points[4];
					item.AtkRgPoints = points[5];
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Same as the level-up update without the level: points holds five values, in order unspent,
	/// hp, attack, attack-speed and range.
	/// </summary>
	public static TowerEntity ChangeTowerEntityAddPoints(long trid, int[] points)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					item.Points = points[0];
					item.HpPoints = points[1];
					item.AtkPoints = points[2];
					item.AtkSpPoints = points[3];
					item.AtkRgPoints = points[4];
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Clears the entity's own SkillList and refills it from skills, so the list object is kept and
	/// only its contents change. An empty skills argument leaves the list empty.
	/// </summary>
	public static TowerEntity ChangeTowerEntitySlotAdd(long trid, List<int> skills)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					item.SkillList.Clear();
					foreach (int skill in skills)
					{
						item.SkillList.Add(skill);
					}
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Sets the slot count and stores Variation as 1 when isBy is true and 2 when it is false.
	/// </summary>
	public static TowerEntity ChangeTowerEntityBY(long trid, int skillMax, bool isBy)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					item.SlotNum = skillMax;
					item.Variation = (isBy ? 1 : 2);
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Finds the stored entity with data's Id and lets TowerEntity.UpdateData do the copying. It
	/// returns the stored entity, not data, or null when nothing matches.
	/// </summary>
	public static TowerEntity ChangeTowerEntity(TowerEntity data)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == data.Id)
				{
					item.UpdateData(data);
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Behaves like ChangeTowerEntitySlotAdd but takes an array; the list's contents are replaced,
	/// not appended to.
	/// </summary>
	public static TowerEntity ChangeTowerEntityStudySkill(long trid, int[] skills)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					item.SkillList.Clear();
					foreach (int skill in skills)
					{
						item.SkillList.Add(skill);
					}
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// code picks which current talent receives ap: 1 hp, 2 attack, 3 attack speed, 4 range. Any
	/// other code writes nothing but still returns the found entity, so a non-null result does not
	/// prove a write happened.
	/// </summary>
	public static TowerEntity ChangeTowerEntityMedicalAp(long trid, int code, double ap)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					switch (code)
					{
						case 1:
							item.HpTalent = ap;
							break;
						case 2:
							item.AtkTalent = ap;
							break;
						case 3:
							item.AtkSpTalent = ap;
							break;
						case 4:
							item.AtkRgTalent = ap;
							break;
					}
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// code picks which point field takes atrbute (1 hp, 2 attack, 3 attack speed, 4 range). Points
	/// is set to points in every case, even when code matches none of these.
	/// </summary>
	public static TowerEntity ChangeTowerEntityWashAp(long trid, int code, int atrbute, int points)
	{
		for (int i = 0; i < DF.TowerEntityBps.Length; i++)
		{
			foreach (TowerEntity item in DF.TowerEntityBps[i])
			{
				if (item.Id == trid)
				{
					switch (code)
					{
						case 1:
							item.HpPoints = atrbute;
							break;
						case 2:
							item.AtkPoints = atrbute;
							break;
						case 3:
							item.AtkSpPoints = atrbute;
							break;
						case 4:
							item.AtkRgPoints = atrbute;
							break;
					}
					item.Points = points;
					return item;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Builds a new PlayerData, taking account fields from data.Player and per-tower fields from
	/// the four equipped towers. Each of the four slots must hold an equipped tower, because every
	/// playedTowerTeam[n] is dereferenced and an empty slot throws NullReferenceException.
	/// </summary>
	public static PlayerData ChangeTDClientToPlayData(LoginResponse data)
	{
		global::DefendStar.Shared.Player player = data.Player;
		// Slot order follows TowerType, so index 0 holds the type-1 tower and index 3 the type-4
		// tower; every array built below uses this order.
		TowerEntity[] playedTowerTeam = GetPlayedTowerTeam(data.Towers);
		PlayerData playerData = new PlayerData();
		playerData.UserID = player.Username;
		playerData.TotalScore = player.PlayerData.TotalScore;
		playerData.JJCScore = player.RankPoint;
		playerData.Diamond = player.PlayerData.Diamond;
		playerData.layer = player.Layer;
		playerData.DataBoMaxNum = player.PlayerData.MaxLayer;
		// The layer mirror follows the same value-plus-999 rule; for example, layer 12 stores
		// 1011.
		playerData.DataBoNum_yg = player.Layer + 999;
		// AdsTimes is fixed at 1 here, and JJCRankNum is likewise fixed at 100 further down;
		// neither is read from the response.
		playerData.AdsTimes = 1;
		playerData.DataGold = player.PlayerData.Gold;
		playerData.DieNum = player.PlayerData.Death;
		playerData.Guide = player.PlayerData.IsNeedGuide;
		playerData.Name = player.Nickname;
		playerData.trName = new string[4]
		{
			playedTowerTeam[0].Name,
			playedTowerTeam[1].Name,
			playedTowerTeam[2].Name,
			playedTowerTeam[3].Name
		};
		playerData.ObjectIds = new long[4]
		{
			playedTowerTeam[0].Id,
			playedTowerTeam[1].Id,
			playedTowerTeam[2].Id,
			playedTowerTeam[3].Id
		};
		playerData.AttRGSpot = new int[4]
		{
			playedTowerTeam[0].AtkRgPoints,
			playedTowerTeam[1].AtkRgPoints,
			playedTowerTeam[2].AtkRgPoints,
			playedTowerTeam[3].AtkRgPoints
		};
		playerData.AttSPSpot = new int[4]
		{
			playedTowerTeam[0].AtkSpPoints,
			playedTowerTeam[1].AtkSpPoints,
			playedTowerTeam[2].AtkSpPoints,
			playedTowerTeam[3].AtkSpPoints
		};
		playerData.AttSpot = new int[4]
		{
			playedTowerTeam[0].AtkPoints,
			playedTowerTeam[1].AtkPoints,
			playedTowerTeam[2].AtkPoints,
			playedTowerTeam[3].AtkPoints
		};
		playerData.HpCur = new double[4]
		{
			playedTowerTeam[0].Hp,
			playedTowerTeam[1].Hp,
			playedTowerTeam[2].Hp,
			playedTowerTeam[3].Hp
		};
		playerData.HpSpot = new int[4]
		{
			playedTowerTeam[0].HpPoints,
			playedTowerTeam[1].HpPoints,
			playedTowerTeam[2].HpPoints,
			playedTowerTeam[3].HpPoints
		};
		playerData.Lever = new int[4]
		{
			playedTowerTeam[0].Level,
			playedTowerTeam[1].Level,
			playedTowerTeam[2].Level,
			playedTowerTeam[3].Level
		};
		playerData.SpotSurplus = new int[4]
		{
			playedTowerTeam[0].Points,
			playedTowerTeam[1].Points,
			playedTowerTeam[2].Points,
			playedTowerTeam[3].Points
		};
		playerData.SpotSurplus_yg = new int[4]
		{
			playedTowerTeam[0].Points + 999,
			playedTowerTeam[1].Points + 999,
			playedTowerTeam[2].Points + 999,
			playedTowerTeam[3].Points + 999
		};
		playerData.SkMaxNum = new int[4]
		{
			playedTowerTeam[0].SlotNum,
			playedTowerTeam[1].SlotNum,
			playedTowerTeam[2].SlotNum,
			playedTowerTeam[3].SlotNum
		};
		// Each TowerSkills gets the slot index 0–3 as its towerID, matching how
		// ChangeTowerInfo(int, TowerEntity) later writes a single slot.
		playerData.skills = new List<TowerSkills>
		{
			new TowerSkills
			{
				towerID = 0,
				skills = playedTowerTeam[0].SkillList
			},
			new TowerSkills
			{
				towerID = 1,
				skills = playedTowerTeam[1].SkillList
			},
			new TowerSkills
			{
				towerID = 2,
				skills = playedTowerTeam[2].SkillList
			},
			new TowerSkills
			{
				towerID = 3,
				skills = playedTowerTeam[3].SkillList
			}
		};
		// ZzTrList keeps both current and maximum talents per slot; APAllNum reads its maxima from
		// here.
		playerData.ZzTrList = new List<ZzTr>
		{
			new ZzTr
			{
				Hp = playedTowerTeam[0].HpTalent,
				HpMax = playedTowerTeam[0].MaxHpTalent,
				Atk = playedTowerTeam[0].AtkTalent,
				AtkMax = playedTowerTeam[0].MaxAtkTalent,
				AtkSP = playedTowerTeam[0].AtkSpTalent,
				AtkSPMax = playedTowerTeam[0].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[0].AtkRgTalent,
				AtkRGMax = playedTowerTeam[0].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[1].HpTalent,
				HpMax = playedTowerTeam[1].MaxHpTalent,
				Atk = playedTowerTeam[1].AtkTalent,
				AtkMax = playedTowerTeam[1].MaxAtkTalent,
				AtkSP = playedTowerTeam[1].AtkSpTalent,
				AtkSPMax = playedTowerTeam[1].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[1].AtkRgTalent,
				AtkRGMax = playedTowerTeam[1].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[2].HpTalent,
				HpMax = playedTowerTeam[2].MaxHpTalent,
				Atk = playedTowerTeam[2].AtkTalent,
				AtkMax = playedTowerTeam[2].MaxAtkTalent,
				AtkSP = playedTowerTeam[2].AtkSpTalent,
				AtkSPMax = playedTowerTeam[2].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[2].AtkRgTalent,
				AtkRGMax = playedTowerTeam[2].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[3].HpTalent,
				HpMax = playedTowerTeam[3].MaxHpTalent,
				Atk = playedTowerTeam[3].AtkTalent,
				AtkMax = playedTowerTeam[3].MaxAtkTalent,
				AtkSP = playedTowerTeam[3].AtkSpTalent,
				AtkSPMax = playedTowerTeam[3].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[3].AtkRgTalent,
				AtkRGMax = playedTowerTeam[3].MaxAtkRgTalent
			}
		};
		// Each mirror entry adds 999f to every talent, the same rule ChangeTowerInfo applies when
		// it later updates one slot.
		playerData.ZzTrList_yg = new List<ZzTr>
		{
			new ZzTr
			{
				Hp = playedTowerTeam[0].HpTalent + 999f,
				HpMax = playedTowerTeam[0].MaxHpTalent + 999f,
				Atk = playedTowerTeam[0].AtkTalent + 999f,
				AtkMax = playedTowerTeam[0].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[0].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[0].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[0].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[0].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[1].HpTalent + 999f,
				HpMax = playedTowerTeam[1].MaxHpTalent + 999f,
				Atk = playedTowerTeam[1].AtkTalent + 999f,
				AtkMax = playedTowerTeam[1].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[1].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[1].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[1].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[1].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[2].HpTalent + 999f,
				HpMax = playedTowerTeam[2].MaxHpTalent + 999f,
				Atk = playedTowerTeam[2].AtkTalent + 999f,
				AtkMax = playedTowerTeam[2].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[2].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[2].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[2].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[2].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[3].HpTalent + 999f,
				HpMax = playedTowerTeam[3].MaxHpTalent + 999f,
				Atk = playedTowerTeam[3].AtkTalent + 999f,
				AtkMax = playedTowerTeam[3].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[3].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[3].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[3].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[3].MaxAtkRgTalent + 999f
			}
		};
		// PH values pass through PHTranslate, so PeachHeart 3 becomes 1.0 and an unknown value
		// becomes 0.8.
		playerData.PH = new float[4]
		{
			PHTranslate(playedTowerTeam[0].PeachHeart),
			PHTranslate(playedTowerTeam[1].PeachHeart),
			PHTranslate(playedTowerTeam[2].PeachHeart),
			PHTranslate(playedTowerTeam[3].PeachHeart)
		};
		playerData.PH_yg = new float[4]
		{
			PHTranslate(playedTowerTeam[0].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[1].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[2].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[3].PeachHeart) + 999f
		};
		playerData.PH1 = new float[4]
		{
			(float)playedTowerTeam[0].Growth,
			(float)playedTowerTeam[1].Growth,
			(float)playedTowerTeam[2].Growth,
			(float)playedTowerTeam[3].Growth
		};
		playerData.PH1_yg = new float[4]
		{
			(float)playedTowerTeam[0].Growth + 999f,
			(float)playedTowerTeam[1].Growth + 999f,
			(float)playedTowerTeam[2].Growth + 999f,
			(float)playedTowerTeam[3].Growth + 999f
		};
		playerData.AttRGSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkRgPoints + 999,
			playedTowerTeam[1].AtkRgPoints + 999,
			playedTowerTeam[2].AtkRgPoints + 999,
			playedTowerTeam[3].AtkRgPoints + 999
		};
		playerData.AttSPSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkSpPoints + 999,
			playedTowerTeam[1].AtkSpPoints + 999,
			playedTowerTeam[2].AtkSpPoints + 999,
			playedTowerTeam[3].AtkSpPoints + 999
		};
		playerData.AttSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkPoints + 999,
			playedTowerTeam[1].AtkPoints + 999,
			playedTowerTeam[2].AtkPoints + 999,
			playedTowerTeam[3].AtkPoints + 999
		};
		playerData.HpSpot_yg = new int[4]
		{
			playedTowerTeam[0].HpPoints + 999,
			playedTowerTeam[1].HpPoints + 999,
			playedTowerTeam[2].HpPoints + 999,
			playedTowerTeam[3].HpPoints + 999
		};
		playerData.JJCRankNum = 100;
		playerData.isvariation = new int[4]
		{
			playedTowerTeam[0].Variation,
			playedTowerTeam[1].Variation,
			playedTowerTeam[2].Variation,
			playedTowerTeam[3].Variation
		};
		playerData.TrKuMaxNum = player.PlayerData.TrKuMaxNum;
		// Each tower's WashTime needs at least three entries: index 0 goes to su66, 1 to tie66 and
		// 2 to jin66.
		playerData.liuliuNumData = new liuliuNum[4]
		{
			new liuliuNum
			{
				jin66 = playedTowerTeam[0].WashTime[2],
				tie66 = playedTowerTeam[0].WashTime[1],
				su66 = playedTowerTeam[0].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[1].WashTime[2],
				tie66 = playedTowerTeam[1].WashTime[1],
				su66 = playedTowerTeam[1].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[2].WashTime[2],
				tie66 = playedTowerTeam[2].WashTime[1],
				su66 = playedTowerTeam[2].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[3].WashTime[2],
				tie66 = playedTowerTeam[3].WashTime[1],
				su66 = playedTowerTeam[3].WashTime[0]
			}
		};
		return playerData;
	}

	/// <summary>
	/// Applies the same field mapping as the LoginResponse overload to an opponent response,
	/// filling a separate PlayerData with the same layout. It needs the same four equipped slots.
	/// </summary>
	public static PlayerData ChangeTDClientToPlayData(OpponentsResponse data)
	{
		global::DefendStar.Shared.Player player = data.Player;
		TowerEntity[] playedTowerTeam = GetPlayedTowerTeam(data.Towers);
		PlayerData playerData = new PlayerData();
		playerData.UserID = player.Username;
		playerData.TotalScore = player.PlayerData.TotalScore;
		playerData.JJCScore = player.RankPoint;
		playerData.Diamond = player.PlayerData.Diamond;
		playerData.layer = player.Layer;
		playerData.DataBoMaxNum = player.PlayerData.MaxLayer;
		playerData.DataBoNum_yg = player.Layer + 999;
		playerData.AdsTimes = 1;
		playerData.DataGold = player.PlayerData.Gold;
		playerData.DieNum = player.PlayerData.Death;
		playerData.Guide = player.PlayerData.IsNeedGuide;
		playerData.Name = player.Nickname;
		playerData.trName = new string[4]
		{
			playedTowerTeam[0].Name,
			playedTowerTeam[1].Name,
			playedTowerTeam[2].Name,
			playedTowerTeam[3].Name
		};
		playerData.ObjectIds = new long[4]
		{
			playedTowerTeam[0].Id,
			playedTowerTeam[1].Id,
			playedTowerTeam[2].Id,
			playedTowerTeam[3].Id
		};
		playerData.AttRGSpot = new int[4]
		{
			playedTowerTeam[0].AtkRgPoints,
			playedTowerTeam[1].AtkRgPoints,
			playedTowerTeam[2].AtkRgPoints,
			playedTowerTeam[3].AtkRgPoints
		};
		playerData.AttSPSpot = new int[4]
		{
			playedTowerTeam[0].AtkSpPoints,
			playedTowerTeam[1].AtkSpPoints,
			playedTowerTeam[2].AtkSpPoints,
			playedTowerTeam[3].AtkSpPoints
		};
		playerData.AttSpot = new int[4]
		{
			playedTowerTeam[0].AtkPoints,
			playedTowerTeam[1].AtkPoints,
			playedTowerTeam[2].AtkPoints,
			playedTowerTeam[3].AtkPoints
		};
		playerData.HpCur = new double[4]
		{
			playedTowerTeam[0].Hp,
			playedTowerTeam[1].Hp,
			playedTowerTeam[2].Hp,
			playedTowerTeam[3].Hp
		};
		playerData.HpSpot = new int[4]
		{
			playedTowerTeam[0].HpPoints,
			playedTowerTeam[1].HpPoints,
			playedTowerTeam[2].HpPoints,
			playedTowerTeam[3].HpPoints
		};
		playerData.Lever = new int[4]
		{
			playedTowerTeam[0].Level,
			playedTowerTeam[1].Level,
			playedTowerTeam[2].Level,
			playedTowerTeam[3].Level
		};
		playerData.SpotSurplus = new int[4]
		{
			playedTowerTeam[0].Points,
			playedTowerTeam[1].Points,
			playedTowerTeam[2].Points,
			playedTowerTeam[3].Points
		};
		playerData.SpotSurplus_yg = new int[4]
		{
			playedTowerTeam[0].Points + 999,
			playedTowerTeam[1].Points + 999,
			playedTowerTeam[2].Points + 999,
			playedTowerTeam[3].Points + 999
		};
		playerData.SkMaxNum = new int[4]
		{
			playedTowerTeam[0].SlotNum,
			playedTowerTeam[1].SlotNum,
			playedTowerTeam[2].SlotNum,
			playedTowerTeam[3].SlotNum
		};
		playerData.skills = new List<TowerSkills>
		{
			new TowerSkills
			{
				towerID = 0,
				skills = playedTowerTeam[0].SkillList
			},
			new TowerSkills
			{
				towerID = 1,
				skills = playedTowerTeam[1].SkillList
			},
			new TowerSkills
			{
				towerID = 2,
				skills = playedTowerTeam[2].SkillList
			},
			new TowerSkills
			{
				towerID = 3,
				skills = playedTowerTeam[3].SkillList
			}
		};
		playerData.ZzTrList = new List<ZzTr>
		{
			new ZzTr
			{
				Hp = playedTowerTeam[0].HpTalent,
				HpMax = playedTowerTeam[0].MaxHpTalent,
				Atk = playedTowerTeam[0].AtkTalent,
				AtkMax = playedTowerTeam[0].MaxAtkTalent,
				AtkSP = playedTowerTeam[0].AtkSpTalent,
				AtkSPMax = playedTowerTeam[0].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[0].AtkRgTalent,
				AtkRGMax = playedTowerTeam[0].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[1].HpTalent,
				HpMax = playedTowerTeam[1].MaxHpTalent,
				Atk = playedTowerTeam[1].AtkTalent,
				AtkMax = playedTowerTeam[1].MaxAtkTalent,
				AtkSP = playedTowerTeam[1].AtkSpTalent,
				AtkSPMax = playedTowerTeam[1].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[1].AtkRgTalent,
				AtkRGMax = playedTowerTeam[1].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[2].HpTalent,
				HpMax = playedTowerTeam[2].MaxHpTalent,
				Atk = playedTowerTeam[2].AtkTalent,
				AtkMax = playedTowerTeam[2].MaxAtkTalent,
				AtkSP = playedTowerTeam[2].AtkSpTalent,
				AtkSPMax = playedTowerTeam[2].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[2].AtkRgTalent,
				AtkRGMax = playedTowerTeam[2].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[3].HpTalent,
				HpMax = playedTowerTeam[3].MaxHpTalent,
				Atk = playedTowerTeam[3].AtkTalent,
				AtkMax = playedTowerTeam[3].MaxAtkTalent,
				AtkSP = playedTowerTeam[3].AtkSpTalent,
				AtkSPMax = playedTowerTeam[3].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[3].AtkRgTalent,
				AtkRGMax = playedTowerTeam[3].MaxAtkRgTalent
			}
		};
		playerData.ZzTrList_yg = new List<ZzTr>
		{
			new ZzTr
			{
				Hp = playedTowerTeam[0].HpTalent + 999f,
				HpMax = playedTowerTeam[0].MaxHpTalent + 999f,
				Atk = playedTowerTeam[0].AtkTalent + 999f,
				AtkMax = playedTowerTeam[0].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[0].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[0].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[0].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[0].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[1].HpTalent + 999f,
				HpMax = playedTowerTeam[1].MaxHpTalent + 999f,
				Atk = playedTowerTeam[1].AtkTalent + 999f,
				AtkMax = playedTowerTeam[1].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[1].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[1].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[1].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[1].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[2].HpTalent + 999f,
				HpMax = playedTowerTeam[2].MaxHpTalent + 999f,
				Atk = playedTowerTeam[2].AtkTalent + 999f,
				AtkMax = playedTowerTeam[2].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[2].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[2].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[2].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[2].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[3].HpTalent + 999f,
				HpMax = playedTowerTeam[3].MaxHpTalent + 999f,
				Atk = playedTowerTeam[3].AtkTalent + 999f,
				AtkMax = playedTowerTeam[3].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[3].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[3].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[3].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[3].MaxAtkRgTalent + 999f
			}
		};
		playerData.PH = new float[4]
		{
			PHTranslate(playedTowerTeam[0].PeachHeart),
			PHTranslate(playedTowerTeam[1].PeachHeart),
			PHTranslate(playedTowerTeam[2].PeachHeart),
			PHTranslate(playedTowerTeam[3].PeachHeart)
		};
		playerData.PH_yg = new float[4]
		{
			PHTranslate(playedTowerTeam[0].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[1].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[2].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[3].PeachHeart) + 999f
		};
		playerData.PH1 = new float[4]
		{
			(float)playedTowerTeam[0].Growth,
			(float)playedTowerTeam[1].Growth,
			(float)playedTowerTeam[2].Growth,
			(float)playedTowerTeam[3].Growth
		};
		playerData.PH1_yg = new float[4]
		{
			(float)playedTowerTeam[0].Growth + 999f,
			(float)playedTowerTeam[1].Growth + 999f,
			(float)playedTowerTeam[2].Growth + 999f,
			(float)playedTowerTeam[3].Growth + 999f
		};
		playerData.AttRGSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkRgPoints + 999,
			playedTowerTeam[1].AtkRgPoints + 999,
			playedTowerTeam[2].AtkRgPoints + 999,
			playedTowerTeam[3].AtkRgPoints + 999
		};
		playerData.AttSPSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkSpPoints + 999,
			playedTowerTeam[1].AtkSpPoints + 999,
			playedTowerTeam[2].AtkSpPoints + 999,
			playedTowerTeam[3].AtkSpPoints + 999
		};
		playerData.AttSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkPoints + 999,
			playedTowerTeam[1].AtkPoints + 999,
			playedTowerTeam[2].AtkPoints + 999,
			playedTowerTeam[3].AtkPoints + 999
		};
		playerData.HpSpot_yg = new int[4]
		{
			playedTowerTeam[0].HpPoints + 999,
			playedTowerTeam[1].HpPoints + 999,
			playedTowerTeam[2].HpPoints + 999,
			playedTowerTeam[3].HpPoints + 999
		};
		playerData.JJCRankNum = 100;
		playerData.isvariation = new int[4]
		{
			playedTowerTeam[0].Variation,
			playedTowerTeam[1].Variation,
			playedTowerTeam[2].Variation,
			playedTowerTeam[3].Variation
		};
		playerData.TrKuMaxNum = player.PlayerData.TrKuMaxNum;
		playerData.liuliuNumData = new liuliuNum[4]
		{
			new liuliuNum
			{
				jin66 = playedTowerTeam[0].WashTime[2],
				tie66 = playedTowerTeam[0].WashTime[1],
				su66 = playedTowerTeam[0].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[1].WashTime[2],
				tie66 = playedTowerTeam[1].WashTime[1],
				su66 = playedTowerTeam[1].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[2].WashTime[2],
				tie66 = playedTowerTeam[2].WashTime[1],
				su66 = playedTowerTeam[2].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[3].WashTime[2],
				tie66 = playedTowerTeam[3].WashTime[1],
				su66 = playedTowerTeam[3].WashTime[0]
			}
		};
		return playerData;
	}

	/// <summary>
	/// 转换PlayerData
	/// </summary>
	public static PlayerData ChangeTDClientToPlayData(ClearResponse data)
	{
		global::DefendStar.Shared.Player player = data.Player;
		TowerEntity[] playedTowerTeam = GetPlayedTowerTeam(data.Towers);
		PlayerData playerData = new PlayerData();
		playerData.UserID = player.Username;
		playerData.TotalScore = player.PlayerData.TotalScore;
		playerData.JJCScore = player.RankPoint;
		playerData.Diamond = player.PlayerData.Diamond;
		playerData.layer = player.Layer;
		playerData.DataBoMaxNum = player.PlayerData.MaxLayer;
		playerData.DataBoNum_yg = player.Layer + 999;
		playerData.AdsTimes = 1;
		playerData.DataGold = player.PlayerData.Gold;
		playerData.DieNum = player.PlayerData.Death;
		playerData.Guide = player.PlayerData.IsNeedGuide;
		playerData.Name = player.Nickname;
		playerData.trName = new string[4]
		{
			playedTowerTeam[0].Name,
			playedTowerTeam[1].Name,
			playedTowerTeam[2].Name,
			playedTowerTeam[3].Name
		};
		playerData.ObjectIds = new long[4]
		{
			playedTowerTeam[0].Id,
			playedTowerTeam[1].Id,
			playedTowerTeam[2].Id,
			playedTowerTeam[3].Id
		};
		playerData.AttRGSpot = new int[4]
		{
			playedTowerTeam[0].AtkRgPoints,
			playedTowerTeam[1].AtkRgPoints,
			playedTowerTeam[2].AtkRgPoints,
			playedTowerTeam[3].AtkRgPoints
		};
		playerData.AttSPSpot = new int[4]
		{
			playedTowerTeam[0].AtkSpPoints,
			playedTowerTeam[1].AtkSpPoints,
			playedTowerTeam[2].AtkSpPoints,
			playedTowerTeam[3].AtkSpPoints
		};
		playerData.AttSpot = new int[4]
		{
			playedTowerTeam[0].AtkPoints,
			playedTowerTeam[1].AtkPoints,
			playedTowerTeam[2].AtkPoints,
			playedTowerTeam[3].AtkPoints
		};
		playerData.HpCur = new double[4]
		{
			playedTowerTeam[0].Hp,
			playedTowerTeam[1].Hp,
			playedTowerTeam[2].Hp,
			playedTowerTeam[3].Hp
		};
		playerData.HpSpot = new int[4]
		{
			playedTowerTeam[0].HpPoints,
			playedTowerTeam[1].HpPoints,
			playedTowerTeam[2].HpPoints,
			playedTowerTeam[3].HpPoints
		};
		playerData.Lever = new int[4]
		{
			playedTowerTeam[0].Level,
			playedTowerTeam[1].Level,
			playedTowerTeam[2].Level,
			playedTowerTeam[3].Level
		};
		playerData.SpotSurplus = new int[4]
		{
			playedTowerTeam[0].Points,
			playedTowerTeam[1].Points,
			playedTowerTeam[2].Points,
			playedTowerTeam[3].Points
		};
		playerData.SpotSurplus_yg = new int[4]
		{
			playedTowerTeam[0].Points + 999,
			playedTowerTeam[1].Points + 999,
			playedTowerTeam[2].Points + 999,
			playedTowerTeam[3].Points + 999
		};
		playerData.SkMaxNum = new int[4]
		{
			playedTowerTeam[0].SlotNum,
			playedTowerTeam[1].SlotNum,
			playedTowerTeam[2].SlotNum,
			playedTowerTeam[3].SlotNum
		};
		playerData.skills = new List<TowerSkills>
		{
			new TowerSkills
			{
				towerID = 0,
				skills = playedTowerTeam[0].SkillList
			},
			new TowerSkills
			{
				towerID = 1,
				skills = playedTowerTeam[1].SkillList
			},
			new TowerSkills
			{
				towerID = 2,
				skills = playedTowerTeam[2].SkillList
			},
			new TowerSkills
			{
				towerID = 3,
				skills = playedTowerTeam[3].SkillList
			}
		};
		playerData.ZzTrList = new List<ZzTr>
		{
			new ZzTr
			{
				Hp = playedTowerTeam[0].HpTalent,
				HpMax = playedTowerTeam[0].MaxHpTalent,
				Atk = playedTowerTeam[0].AtkTalent,
				AtkMax = playedTowerTeam[0].MaxAtkTalent,
				AtkSP = playedTowerTeam[0].AtkSpTalent,
				AtkSPMax = playedTowerTeam[0].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[0].AtkRgTalent,
				AtkRGMax = playedTowerTeam[0].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[1].HpTalent,
				HpMax = playedTowerTeam[1].MaxHpTalent,
				Atk = playedTowerTeam[1].AtkTalent,
				AtkMax = playedTowerTeam[1].MaxAtkTalent,
				AtkSP = playedTowerTeam[1].AtkSpTalent,
				AtkSPMax = playedTowerTeam[1].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[1].AtkRgTalent,
				AtkRGMax = playedTowerTeam[1].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[2].HpTalent,
				HpMax = playedTowerTeam[2].MaxHpTalent,
				Atk = playedTowerTeam[2].AtkTalent,
				AtkMax = playedTowerTeam[2].MaxAtkTalent,
				AtkSP = playedTowerTeam[2].AtkSpTalent,
				AtkSPMax = playedTowerTeam[2].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[2].AtkRgTalent,
				AtkRGMax = playedTowerTeam[2].MaxAtkRgTalent
			},
			new ZzTr
			{
				Hp = playedTowerTeam[3].HpTalent,
				HpMax = playedTowerTeam[3].MaxHpTalent,
				Atk = playedTowerTeam[3].AtkTalent,
				AtkMax = playedTowerTeam[3].MaxAtkTalent,
				AtkSP = playedTowerTeam[3].AtkSpTalent,
				AtkSPMax = playedTowerTeam[3].MaxAtkSpTalent,
				AtkRG = playedTowerTeam[3].AtkRgTalent,
				AtkRGMax = playedTowerTeam[3].MaxAtkRgTalent
			}
		};
		playerData.ZzTrList_yg = new List<ZzTr>
		{
			new ZzTr
			{
				Hp = playedTowerTeam[0].HpTalent + 999f,
				HpMax = playedTowerTeam[0].MaxHpTalent + 999f,
				Atk = playedTowerTeam[0].AtkTalent + 999f,
				AtkMax = playedTowerTeam[0].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[0].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[0].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[0].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[0].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[1].HpTalent + 999f,
				HpMax = playedTowerTeam[1].MaxHpTalent + 999f,
				Atk = playedTowerTeam[1].AtkTalent + 999f,
				AtkMax = playedTowerTeam[1].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[1].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[1].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[1].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[1].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[2].HpTalent + 999f,
				HpMax = playedTowerTeam[2].MaxHpTalent + 999f,
				Atk = playedTowerTeam[2].AtkTalent + 999f,
				AtkMax = playedTowerTeam[2].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[2].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[2].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[2].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[2].MaxAtkRgTalent + 999f
			},
			new ZzTr
			{
				Hp = playedTowerTeam[3].HpTalent + 999f,
				HpMax = playedTowerTeam[3].MaxHpTalent + 999f,
				Atk = playedTowerTeam[3].AtkTalent + 999f,
				AtkMax = playedTowerTeam[3].MaxAtkTalent + 999f,
				AtkSP = playedTowerTeam[3].AtkSpTalent + 999f,
				AtkSPMax = playedTowerTeam[3].MaxAtkSpTalent + 999f,
				AtkRG = playedTowerTeam[3].AtkRgTalent + 999f,
				AtkRGMax = playedTowerTeam[3].MaxAtkRgTalent + 999f
			}
		};
		playerData.PH = new float[4]
		{
			PHTranslate(playedTowerTeam[0].PeachHeart),
			PHTranslate(playedTowerTeam[1].PeachHeart),
			PHTranslate(playedTowerTeam[2].PeachHeart),
			PHTranslate(playedTowerTeam[3].PeachHeart)
		};
		playerData.PH_yg = new float[4]
		{
			PHTranslate(playedTowerTeam[0].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[1].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[2].PeachHeart) + 999f,
			PHTranslate(playedTowerTeam[3].PeachHeart) + 999f
		};
		playerData.PH1 = new float[4]
		{
			(float)playedTowerTeam[0].Growth,
			(float)playedTowerTeam[1].Growth,
			(float)playedTowerTeam[2].Growth,
			(float)playedTowerTeam[3].Growth
		};
		playerData.PH1_yg = new float[4]
		{
			(float)playedTowerTeam[0].Growth + 999f,
			(float)playedTowerTeam[1].Growth + 999f,
			(float)playedTowerTeam[2].Growth + 999f,
			(float)playedTowerTeam[3].Growth + 999f
		};
		playerData.AttRGSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkRgPoints + 999,
			playedTowerTeam[1].AtkRgPoints + 999,
			playedTowerTeam[2].AtkRgPoints + 999,
			playedTowerTeam[3].AtkRgPoints + 999
		};
		playerData.AttSPSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkSpPoints + 999,
			playedTowerTeam[1].AtkSpPoints + 999,
			playedTowerTeam[2].AtkSpPoints + 999,
			playedTowerTeam[3].AtkSpPoints + 999
		};
		playerData.AttSpot_yg = new int[4]
		{
			playedTowerTeam[0].AtkPoints + 999,
			playedTowerTeam[1].AtkPoints + 999,
			playedTowerTeam[2].AtkPoints + 999,
			playedTowerTeam[3].AtkPoints + 999
		};
		playerData.HpSpot_yg = new int[4]
		{
			playedTowerTeam[0].HpPoints + 999,
			playedTowerTeam[1].HpPoints + 999,
			playedTowerTeam[2].HpPoints + 999,
			playedTowerTeam[3].HpPoints + 999
		};
		playerData.JJCRankNum = 100;
		playerData.isvariation = new int[4]
		{
			playedTowerTeam[0].Variation,
			playedTowerTeam[1].Variation,
			playedTowerTeam[2].Variation,
			playedTowerTeam[3].Variation
		};
		playerData.TrKuMaxNum = player.PlayerData.TrKuMaxNum;
		playerData.liuliuNumData = new liuliuNum[4]
		{
			new liuliuNum
			{
				jin66 = playedTowerTeam[0].WashTime[2],
				tie66 = playedTowerTeam[0].WashTime[1],
				su66 = playedTowerTeam[0].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[1].WashTime[2],
				tie66 = playedTowerTeam[1].WashTime[1],
				su66 = playedTowerTeam[1].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[2].WashTime[2],
				tie66 = playedTowerTeam[2].WashTime[1],
				su66 = playedTowerTeam[2].WashTime[0]
			},
			new liuliuNum
			{
				jin66 = playedTowerTeam[3].WashTime[2],
				tie66 = playedTowerTeam[3].WashTime[1],
				su66 = playedTowerTeam[3].WashTime[0]
			}
		};
		return playerData;
	}

	/// <summary>
	/// 获取出战的防御塔
	/// </summary>
	public static TowerEntity[] GetPlayedTowerTeam(Dictionary<long, TowerEntity> data)
	{
		TowerEntity[] array = new TowerEntity[4];
		foreach (KeyValuePair<long, TowerEntity> datum in data)
		{
			if (datum.Value.IsEquip)
			{
				array[(int)datum.Value.TowerType - 1] = datum.Value;
			}
		}
		return array;
	}

	/// <summary>
	/// Same slot placement as the dictionary overload, following list order.
	/// </summary>
	public static TowerEntity[] GetPlayedTowerTeam(List<TowerEntity> data)
	{
		TowerEntity[] array = new TowerEntity[4];
		foreach (TowerEntity datum in data)
		{
			if (datum.IsEquip)
			{
				array[(int)datum.TowerType - 1] = datum;
			}
		}
		return array;
	}

	/// <summary>
	/// Applies the same placement across every list in the array. An equipped tower found in a
	/// later list overwrites an earlier one of the same type.
	/// </summary>
	public static TowerEntity[] GetPlayedTowerTeam(List<TowerEntity>[] data)
	{
		TowerEntity[] array = new TowerEntity[4];
		for (int i = 0; i < data.Length; i++)
		{
			foreach (TowerEntity item in data[i])
			{
				if (item.IsEquip)
				{
					array[(int)item.TowerType - 1] = item;
				}
			}
		}
		return array;
	}

	/// <summary>
	/// Keys by Id using Add, so two entities with the same Id throw ArgumentException instead of
	/// one overwriting the other.
	/// </summary>
	public static Dictionary<long, TowerEntity> GetTowerEntityDIc(List<TowerEntity> data)
	{
		Dictionary<long, TowerEntity> dictionary = new Dictionary<long, TowerEntity>();
		foreach (TowerEntity datum in data)
		{
			dictionary.Add(datum.Id, datum);
		}
		return dictionary;
	}

	/// <summary>
	/// Groups entities by TowerType into four lists at index TowerType − 1, keeping input order
	/// within each list. Types outside 1–4 throw IndexOutOfRangeException, and all four lists exist
	/// even when empty.
	/// </summary>
	public static List<TowerEntity>[] GetTowerEntityList(List<TowerEntity> data)
	{
		List<TowerEntity>[] array = new List<TowerEntity>[4]
		{
			new List<TowerEntity>(),
			new List<TowerEntity>(),
			new List<TowerEntity>(),
			new List<TowerEntity>()
		};
		foreach (TowerEntity datum in data)
		{
			int towerType = (int)datum.TowerType;
			array[towerType - 1].Add(datum);
		}
		return array;
	}

	/// <summary>
	/// Same grouping as the list overload; order within each group follows dictionary enumeration.
	/// </summary>
	public static List<TowerEntity>[] GetTowerEntityList(Dictionary<long, TowerEntity> data)
	{
		List<TowerEntity>[] array = new List<TowerEntity>[4]
		{
			new List<TowerEntity>(),
			new List<TowerEntity>(),
			new List<TowerEntity>(),
			new List<TowerEntity>()
		};
		foreach (KeyValuePair<long, TowerEntity> datum in data)
		{
			array[(int)datum.Value.TowerType - 1].Add(datum.Value);
		}
		return array;
	}

	public static void ChangeTRPoint(int towerId, int type, string info)
	{
	}

	/// <summary>
	/// 更新防御塔属性点
	/// </summary>
	public static void ChangeTRPoint(int towerId, int[] points)
	{
		DF.playerData.SpotSurplus[towerId] = points[0];
		DF.playerData.SpotSurplus_yg[towerId] = points[0] + 999;
		DF.playerData.HpSpot[towerId] = points[1];
		DF.playerData.HpSpot_yg[towerId] = points[1] + 999;
		DF.playerData.AttSpot[towerId] = points[2];
		DF.playerData.AttSpot_yg[towerId] = points[2] + 999;
		DF.playerData.AttSPSpot[towerId] = points[3];
		DF.playerData.AttSPSpot_yg[towerId] = points[3] + 999;
		DF.playerData.AttRGSpot[towerId] = points[4];
		DF.playerData.AttRGSpot_yg[towerId] = points[4] + 999;
	}
	/// <summary>
	/// Parses a '#'-separated record with at least seven fields: level, point list, hp, maximum
	/// talents, slot count, skill ids, current talents. For example,
	/// "3#2;1;0;0;0#100#1;1;1;1#6##0.9;0.8;1;1" gives level 3, 2 unspent points, 1 hp point and no
	/// skills. Non-numeric text throws FormatException.
	/// </summary>
	public static TowerNetInfo ChangeTowerStrInfo(string info)
	{
		string[] fields = info.Split('#');
		int[] pots = Array.ConvertAll(fields[1].Split(';'), int.Parse);
		double[] maxAptDatas = Array.ConvertAll(fields[3].Split(';'), double.Parse);
		double[] aptDatas = Array.ConvertAll(fields[6].Split(';'), double.Parse);
		// The parsed arrays are read by position, so field 1 needs five values and fields 3 and 6
		// need four each, or indexing throws.
		TowerNetInfo towerNetInfo = new TowerNetInfo
		{
			lever = int.Parse(fields[0]),
			unUserPoint = pots[0],
			hpPot = pots[1],
			attackPot = pots[2],
			speedPot = pots[3],
			rangePot = pots[4],
			hp = int.Parse(fields[2]),
			hpApt = aptDatas[0],
			hpAptMax = maxAptDatas[0],
			attackApt = aptDatas[1],
			attackAptMax = maxAptDatas[1],
			attackSpeedApt = aptDatas[2],
			attackSpeedAptMax = maxAptDatas[2],
			rangeApt = aptDatas[3],
			rangeAptMax = maxAptDatas[3],
			SlotNum = int.Parse(fields[4])
		};
		towerNetInfo.skillIds = new List<int>();
		// An empty skill field yields an empty list. Without this check, Split would return one
		// empty string and int.Parse would throw on it.
		if (fields[5] != "")
		{
			int[] parsedSkillIds = Array.ConvertAll(fields[5].Split(';'), int.Parse);
			foreach (int item in parsedSkillIds)
			{
				towerNetInfo.skillIds.Add(item);
			}
		}
		return towerNetInfo;
	}

	/// <summary>
	/// Produces one entry per trade, including a default MarketIteamInfo for each null trade, so
	/// output positions line up with the input. Name, description and rarity come from GameData
	/// lookups by ItemId.
	/// </summary>
	public static List<MarketIteamInfo> ChangTradListToIteamMarketInfoList(List<TradeData> trades)
	{
		List<MarketIteamInfo> marketInfos = new List<MarketIteamInfo>();
		foreach (TradeData item in trades)
		{
			MarketIteamInfo marketIteamInfo = new MarketIteamInfo();
			if (item != null)
			{
				marketIteamInfo.id = item.ItemId;
				marketIteamInfo.name = GameData.GetIteamName(item.ItemId);
				marketIteamInfo.info = GameData.GetIteamDesc(item.ItemId);
				marketIteamInfo.currentPrice = item.CurPrice;
				marketIteamInfo.todayPrice = item.TodayPrice;
				marketIteamInfo.rarity = GameData.iteamDataManager.GetData(item.ItemId).Rarity;
			}
			marketInfos.Add(marketIteamInfo);
		}
		return marketInfos;
	}

	/// <summary>
	/// 改变交易物品数据信息
	/// </summary>
	public static void ChangeTradingsDicData(List<TradeData> trading)
	{
		// DF.tradingsDic is rebuilt from scratch, while DF.BlackIteamList is never cleared and
		// only adjusted per item.
		DF.tradingsDic.Clear();
		for (int i = 0; i < trading.Count; i++)
		{
			if (trading != null)
			{
				// A repeated ItemId replaces the earlier entry and skips the price check, so the
				// blacklist keeps what the first occurrence decided.
				if (DF.tradingsDic.ContainsKey(trading[i].ItemId))
				{
					DF.tradingsDic.Remove(trading[i].ItemId);
					DF.tradingsDic.Add(trading[i].ItemId, trading[i]);
					continue;
				}
				// An item whose current or today price fails CheckIntNum is added to the blacklist
				// once, and an item whose prices both pass is taken off it. In either case the
				// trade is still stored.
				if (!CheckIntNum(trading[i].CurPrice) || !CheckIntNum(trading[i].TodayPrice))
				{
					if (!DF.BlackIteamList.Contains(trading[i].ItemId))
					{
						DF.BlackIteamList.Add(trading[i].ItemId);
					}
				}
				else if (DF.BlackIteamList.Contains(trading[i].ItemId))
				{
					DF.BlackIteamList.Remove(trading[i].ItemId);
				}
				DF.tradingsDic.Add(trading[i].ItemId, trading[i]);
			}
		}
	}

	/// <summary>
	/// Rebuilds DF.pageMarketIteamInfo from the item definitions and DF.tradingsDic. Every
	/// definition with a nonzero PropID needs a trade entry, because the dictionary indexer throws
	/// KeyNotFoundException for a missing key.
	/// </summary>
	public static void DisposeMarketIteamInfo()
	{
		DF.pageMarketIteamInfo.Clear();
		List<MarketIteamInfo> allItems = new List<MarketIteamInfo>();
		List<MarketIteamInfo> typeOneItems = new List<MarketIteamInfo>();
		List<MarketIteamInfo> otherItems = new List<MarketIteamInfo>();
		// With no trades, the page list is left empty rather than getting one blank page.
		if (DF.tradingsDic.Count <= 0)
		{
			return;
		}
		List<IteamData> allData = GameData.iteamDataManager.GetAllData();
		foreach (IteamData iteamData in allData)
		{
			if (iteamData.PropID != 0)
			{
				MarketIteamInfo marketIteamInfo = new MarketIteamInfo
				{
					id = iteamData.PropID,
					rarity = iteamData.Rarity,
					currentPrice = DF.tradingsDic[iteamData.PropID].CurPrice,
					todayPrice = DF.tradingsDic[iteamData.PropID].TodayPrice
				};
				// language 0 selects Name and Info; any other value selects the English fields.
				if (DF.language == 0)
				{
					marketIteamInfo.name = iteamData.Name;
					marketIteamInfo.info = iteamData.Info;
				}
				else
				{
					marketIteamInfo.name = iteamData.EnglishName;
					marketIteamInfo.info = iteamData.EnglishInfo;
				}
				if (iteamData.Type == 1)
				{
					typeOneItems.Add(marketIteamInfo);
				}
				else
				{
					otherItems.Add(marketIteamInfo);
				}
			}
		}
		// Only type-1 items are sorted, by rarity ascending. List.Sort is not stable, so items of
		// equal rarity may change order; the other items keep definition order.
		typeOneItems.Sort(delegate(MarketIteamInfo a, MarketIteamInfo b)
		{
			return a.rarity.CompareTo(b.rarity);
		});
		// Non-type-1 items come first in allItems, followed by the sorted type-1 items.
		foreach (MarketIteamInfo item in otherItems)
		{
			allItems.Add(item);
		}
		foreach (MarketIteamInfo item in typeOneItems)
		{
			allItems.Add(item);
		}
		MarketPageIteams marketPageIteams = new MarketPageIteams();
		foreach (MarketIteamInfo item in allItems)
		{
			// A page holds 7 items, and the eighth starts a new one; 15 items, for example, give
			// pages of 7, 7 and 1.
			if (marketPageIteams.iteams.Count >= 7)
			{
				DF.pageMarketIteamInfo.Add(marketPageIteams);
				marketPageIteams = new MarketPageIteams();
				marketPageIteams.iteams.Add(item);
			}
			else
			{
				marketPageIteams.iteams.Add(item);
			}
		}
		// The last page is added if it has items. When trades exist but no definition qualifies,
		// allItems is empty and one empty page is added.
		if (marketPageIteams.iteams.Count != 0 || allItems.Count == 0)
		{
			DF.pageMarketIteamInfo.Add(marketPageIteams);
		}
	}

	/// <summary>
	/// Rebuilds DF.backPackData as four categories of 21-item pages from DF.bpItemDataDic. Type-1
	/// items of rarity 1, 2 and 3 go to categories 1, 2 and 3, and everything else goes to category
	/// 0; entries with iteamID 0 are skipped.
	/// </summary>
	public static void DisposeBackPackInfo()
	{
		List<IteamInfo>[] array;
		// When the first list exists, the existing page lists are emptied in place, so references
		// held elsewhere see the new pages.
		if (DF.backPackData[0] != null)
		{
			for (int i = 0; i < 4; i++)
			{
				DF.backPackData[i].Clear();
			}
		}
		array = new List<IteamInfo>[4]
		{
			new List<IteamInfo>(),
			new List<IteamInfo>(),
			new List<IteamInfo>(),
			new List<IteamInfo>()
		};
		foreach (KeyValuePair<int, Iteam> bpItemDatum in DF.bpItemDataDic)
		{
			if (bpItemDatum.Value.iteamID != 0)
			{
				// Each iteamID must resolve in GameData.iteamDataManager. Type, Rarity and BangD
				// all come from the same definition.
				IteamInfo iteamInfo = new IteamInfo
				{
					id = bpItemDatum.Value.iteamID,
					count = bpItemDatum.Value.count,
					type = GameData.iteamDataManager.GetData(bpItemDatum.Value.iteamID).Type,
					rarity = GameData.iteamDataManager.GetData(bpItemDatum.Value.iteamID).Rarity,
					bangd = GameData.iteamDataManager.GetData(bpItemDatum.Value.iteamID).BangD
				};
				if (iteamInfo.type == 1 && iteamInfo.rarity == 1)
				{
					if (array[1] == null)
					{
						array[1] = new List<IteamInfo>();
					}
					array[1].Add(iteamInfo);
				}
				else if (iteamInfo.type == 1 && iteamInfo.rarity == 2)
				{
					if (array[2] == null)
					{
						array[2] = new List<IteamInfo>();
					}
					array[2].Add(iteamInfo);
				}
				else if (iteamInfo.type == 1 && iteamInfo.rarity == 3)
				{
					if (array[3] == null)
					{
						array[3] = new List<IteamInfo>();
					}
					array[3].Add(iteamInfo);
				}
				else
				{
					if (array[0] == null)
					{
						array[0] = new List<IteamInfo>();
					}
					array[0].Add(iteamInfo);
				}
			}
		}
		foreach (List<IteamInfo> list in array)
		{
			// Each category is ordered by bangd ascending, using subtraction as the comparer.
			list.Sort((IteamInfo x, IteamInfo y) => x.bangd - y.bangd);
		}
		// Category 0 is then sorted again by rarity. Because List.Sort is not stable, the bangd
		// order within equal rarities may not survive.
		array[0].Sort(delegate(IteamInfo l, IteamInfo r)
		{
			return l.rarity.CompareTo(r.rarity);
		});
		// A single page object carries over between categories, but it is flushed and replaced at
		// the end of each one, so no page mixes categories.
		PackBackPageIteam packBackPageIteam = new PackBackPageIteam();
		for (int k = 0; k < 4; k++)
		{
			if (DF.backPackData[k] == null)
			{
				DF.backPackData[k] = new List<PackBackPageIteam>();
			}
			foreach (IteamInfo item in array[k])
			{
				// For example, 45 items in one category give pages of 21, 21 and 3.
				if (packBackPageIteam.iteams.Count >= 21)
				{
					DF.backPackData[k].Add(packBackPageIteam);
					packBackPageIteam = new PackBackPageIteam();
					packBackPageIteam.iteams.Add(item);
				}
				else
				{
					packBackPageIteam.iteams.Add(item);
				}
			}
			// Every category ends with at least one page, an empty one when it has no items, so
			// each category's page 0 always exists.
			if (packBackPageIteam.iteams.Count != 0 || array[k].Count == 0)
			{
				DF.backPackData[k].Add(packBackPageIteam);
				packBackPageIteam = new PackBackPageIteam();
			}
		}
	}

	/// <summary>
	/// Does the same grouping and 21-item paging as DisposeBackPackInfo, but reads
	/// DF.bpItemDataDicXHQ and fills DF.backPackDataXHQ. It does not read BangD and does no
	/// sorting, so items keep dictionary enumeration order.
	/// </summary>
	public static void DisposeBackPackInfoXHQ()
	{
		List<IteamInfo>[] array;
		if (DF.backPackDataXHQ[0] != null)
		{
			for (int i = 0; i < 4; i++)
			{
				DF.backPackDataXHQ[i].Clear();
			}
		}
		array = new List<IteamInfo>[4]
		{
			new List<IteamInfo>(),
			new List<IteamInfo>(),
			new List<IteamInfo>(),
			new List<IteamInfo>()
		};
		foreach (KeyValuePair<int, Iteam> bpItemDataDic in DF.bpItemDataDicXHQ)
		{
			if (bpItemDataDic.Value.iteamID != 0)
			{
				IteamInfo iteamInfo = new IteamInfo
				{
					id = bpItemDataDic.Value.iteamID,
					count = bpItemDataDic.Value.count,
					type = GameData.iteamDataManager.GetData(bpItemDataDic.Value.iteamID).Type,
					rarity = GameData.iteamDataManager.GetData(bpItemDataDic.Value.iteamID).Rarity
				};
				if (iteamInfo.type == 1 && iteamInfo.rarity == 1)
				{
					if (array[1] == null)
					{
						array[1] = new List<IteamInfo>();
					}
					array[1].Add(iteamInfo);
				}
				else if (iteamInfo.type == 1 && iteamInfo.rarity == 2)
				{
					if (array[2] == null)
					{
						array[2] = new List<IteamInfo>();
					}
					array[2].Add(iteamInfo);
				}
				else if (iteamInfo.type == 1 && iteamInfo.rarity == 3)
				{
					if (array[3] == null)
					{
						array[3] = new List<IteamInfo>();
					}
					array[3].Add(iteamInfo);
				}
				else
				{
					if (array[0] == null)
					{
						array[0] = new List<IteamInfo>();
					}
					array[0].Add(iteamInfo);
				}
			}
		}
		PackBackPageIteam packBackPageIteam = new PackBackPageIteam();
		for (int j = 0; j < 4; j++)
		{
			if (DF.backPackDataXHQ[j] == null)
			{
				DF.backPackDataXHQ[j] = new List<PackBackPageIteam>();
			}
			foreach (IteamInfo item in array[j])
			{
				if (packBackPageIteam.iteams.Count >= 21)
				{
					DF.backPackDataXHQ[j].Add(packBackPageIteam);
					packBackPageIteam = new PackBackPageIteam();
					packBackPageIteam.iteams.Add(item);
				}
				else
				{
					packBackPageIteam.iteams.Add(item);
				}
			}
			if (packBackPageIteam.iteams.Count != 0 || array[j].Count == 0)
			{
				DF.backPackDataXHQ[j].Add(packBackPageIteam);
				packBackPageIteam = new PackBackPageIteam();
			}
		}
	}

	/// <summary>
	/// type 2 lowers the price and any other type raises it. The two terms together move the price
	/// by 5.1e-6 of itself per call, so 1000 becomes about 1000.0051 going up or 999.9949 going
	/// down; results at or below 1 are clamped to 1.
	/// </summary>
	public static float GetNewPrice(float currentPrice, int type)
	{
		int direction = 1;
		if (type == 2)
		{
			direction = -1;
		}
		float newPrice = currentPrice + currentPrice * 5E-06f * direction + currentPrice * 1E-07f * direction;
		if (newPrice <= 1f)
		{
			newPrice = 1f;
		}
		return newPrice;
	}

	/// <summary>
	/// Returns {buy, sell}, chosen by how currentPrice compares with todayPrice, testing bands from
	/// the lowest ratio upward. Below 70% of today's price the sell price is cut to 10%, 30% or 50%
	/// of current; up to 130% both equal current; above that the buy price is multiplied by 1.5, 2,
	/// 3 or 5.
	/// </summary>
	public static int[] GetTradingPrice(float todayPrice, float currentPrice)
	{
		int[] prices = new int[2];
		int buyPrice;
		int sellPrice;
		if (currentPrice < todayPrice * 0.1)
		{
			buyPrice = (int)currentPrice;
			sellPrice = (int)(currentPrice * 0.1f);
		}
		else if (currentPrice < todayPrice * 0.5)
		{
			buyPrice = (int)currentPrice;
			sellPrice = (int)(currentPrice * 0.3f);
		}
		else if (currentPrice < todayPrice * 0.7)
		{
			buyPrice = (int)currentPrice;
			sellPrice = (int)(currentPrice * 0.5f);
		}
		else if (currentPrice <= todayPrice * 1.3)
		{
			buyPrice = (int)currentPrice;
			sellPrice = (int)currentPrice;
		}
		else if (currentPrice < todayPrice * 1.7)
		{
			// Example: with today's price 100, a current price of 150 falls in the 130–170% band
			// and gives buy 225 and sell 150. A current price of 40 gives buy 40 and sell 12.
			buyPrice = (int)(currentPrice * 1.5f);
			sellPrice = (int)currentPrice;
		}
		else if (currentPrice < todayPrice * 2f)
		{
			buyPrice = (int)(currentPrice * 2f);
			sellPrice = (int)currentPrice;
		}
		else if (currentPrice < todayPrice * 3f)
		{
			buyPrice = (int)(currentPrice * 3f);
			sellPrice = (int)currentPrice;
		}
		else
		{
			buyPrice = (int)(currentPrice * 5f);
			sellPrice = (int)currentPrice;
		}
		// The casts truncate, so small prices can reach 0; both results are raised to at least 1.
		if (buyPrice <= 1)
		{
			buyPrice = 1;
		}
		if (sellPrice <= 1)
		{
			sellPrice = 1;
		}
		prices[0] = buyPrice;
		prices[1] = sellPrice;
		return prices;
	}

	/// <summary>
	/// 钻石数量范围
	/// </summary>
	public static int[] DiamondNumRangADS(int code)
	{
		return new int[2]
		{
			(int)((double)1000 * Mathf.Pow(0.85f, code)),
			(int)((double)3000 * Mathf.Pow(0.85f, code))
		};
	}

	/// <summary>
	/// 金币数量范围
	/// </summary>
	public static int[] CoinNumRangeADS(int code)
	{
		// baseCoins stays 1 unless DF.XHQ_1网络_2单机 equals 1, in which case it becomes 5·layer² +
		// 10·layer. totalCoins is baseCoins·(20·0.85^code + 1), and the range runs from half of
		// that to two and a half times it.
		int[] data = new int[2];
		int baseCoins = 1;
		if (DF.XHQ_1网络_2单机 == 1)
		{
			baseCoins = DF.playerData.layer * DF.playerData.layer * 5 + 10 * DF.playerData.layer;
		}
		float totalCoins = (baseCoins * 20 * Mathf.Pow(0.85f, code) + baseCoins);
		data[0] = (int)(0.5 * totalCoins);
		// Example: layer 10 gives baseCoins 600, so code 0 gives totalCoins 12600 and a range of
		// 6300–31500. With baseCoins 1 and code 0, totalCoins is 21 and the range truncates to
		// 10–52.
		data[1] = (int)(2.5 * totalCoins);
		return data;
	}
	/// <summary>
	/// Builds six BossInfo entries, one per type, named from six consecutive localized text ids.
	/// Attack speed, range and move speed are fixed per type; only hp and attack depend on c层数.
	/// </summary>
	public static List<BossInfo> 计算兵的属性(int c层数)
	{
		List<BossInfo> list = new List<BossInfo>();
		string[] typeNames = new string[6]
		{
			Singleton<TextDataManger>.Instance.LocalLanguageDesc(218),
			Singleton<TextDataManger>.Instance.LocalLanguageDesc(219),
			Singleton<TextDataManger>.Instance.LocalLanguageDesc(220),
			Singleton<TextDataManger>.Instance.LocalLanguageDesc(221),
			Singleton<TextDataManger>.Instance.LocalLanguageDesc(222),
			Singleton<TextDataManger>.Instance.LocalLanguageDesc(223)
		};
		int[] hpValues = new int[6];
		int[] atkValues = new int[6];
		// These five arrays are parallel, with index i describing type i. Adding a type means
		// extending all of them, plus typeNames, the stat assignments and the loop bound of 6.
		float[] atkSpeeds = new float[6] { 0.5f, 0.7f, 1.2f, 1f, 1.2f, 0.2f };
		float[] atkRanges = new float[6] { 1.1f, 2.6f, 1.5f, 5f, 2.1f, 8f };
		float[] moveSpeeds = new float[6] { 1.5f, 1.8f, 1f, 2.5f, 3.5f, 2f };
		float[] hpFactors = new float[6] { 3f, 5f, 7f, 4f, 8f, 12f };
		float[] atkFactors = new float[6] { 1f, 2f, 3f, 3f, 4f, 6f };
		int layerTier = Utils.Get10进制_个位数(c层数);
		// scale is the square of c层数 times whatever Utils.Get10进制_个位数 returns for it; every hp and
		// attack value below is linear in scale.
		int scale = c层数 * c层数 * layerTier;
		// For each of the six types, hp is hpFactors times the scale and attack is atkFactors times the
		// scale. Each is truncated and then has 1 added, so a scale of 0 still yields 1 hp and 1
		// attack. For example, with a scale of 12, type 0 gets hp 37 and attack 13.
		hpValues[0] = (int)(hpFactors[0] * scale) + 1;
		atkValues[0] = (int)(atkFactors[0] * scale) + 1;
		hpValues[1] = (int)(hpFactors[1] * scale) + 1;
		atkValues[1] = (int)(atkFactors[1] * scale) + 1;
		hpValues[2] = (int)(hpFactors[2] * scale) + 1;
		atkValues[2] = (int)(atkFactors[2] * scale) + 1;
		hpValues[3] = (int)(hpFactors[3] * scale) + 1;
		atkValues[3] = (int)(atkFactors[3] * scale) + 1;
		hpValues[4] = (int)(hpFactors[4] * scale) + 1;
		atkValues[4] = (int)(atkFactors[4] * scale) + 1;
		hpValues[5] = (int)(hpFactors[5] * scale) + 1;
		atkValues[5] = (int)(atkFactors[5] * scale) + 1;
		// Entry i takes index i from every array, so the output order matches the type order 0 to
		// 5.
		for (int i = 0; i < 6; i++)
		{
			BossInfo item = new BossInfo
			{
				atk = atkValues[i],
				typeName = typeNames[i],
				atkRG = atkRanges[i],
				atksp = atkSpeeds[i],
				hp = hpValues[i],
				moveSP = moveSpeeds[i]
			};
			list.Add(item);
		}
		return list;
	}
	/// <summary>
	/// 过滤数值
	/// </summary>
	public static bool CheckIntNum(int num)
	{
		if (num > 214748364 || num <= 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Unlike the int overload, this one accepts 0, giving a range of 0 to 214748364; negative
	/// values are rejected.
	/// </summary>
	public static bool CheckIntNum(float num)
	{
		if (num > 214748364f || num < 0f || num > 3.4028235E+37f)
		{
			return false;
		}
		return true;
	}

}
}
