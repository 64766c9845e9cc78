/*
 * Static helpers that hold most of the game's number rules: item and skill lookups, backpack
 * updates, spending stat points, applying damage and healing to the four towers, upgrade prices,
 * and the skill-driven modifiers for the PvE, XHQ and arena (JJC) modes. State is shared through
 * DF: DF.playerData holds points and current HP, DF.pDt holds the computed combat stats, and
 * DF.bpItemDataDic and DF.bpItemDataDicXHQ hold the backpacks. The usual order is to change points
 * in DF.playerData, then rebuild DF.pDt with LoadingPDtByTCP. AddHpCur and the damage and debuff
 * helpers then read limits and skill lists from that DF.pDt. Many stored values have a _yg shadow
 * copy kept at a fixed offset, and LoadingPDtByTCP compares each pair before computing anything.
 */
using System.Collections.Generic;
using UnityEngine;
using LORRADEX;
using DefendStar.Shared;
using MessagePack;
using MessagePack.Resolvers;
using Random = UnityEngine.Random;
using Utils = ZendaNix.Utils;
using System;
using System.Linq;
using LitJson;
using UnityEngine.UI;

//存金币数等非一次性数据

public static class GameData
    {   static int 摆动死亡累计数;

        public static int tid;
		public static bool 处于等待初始化流程中 = false;
        /// <summary>
        /// Shared lookup tables: skill ids resolve through skillDataManager and item ids through
        /// iteamDataManager. The getters below treat a null record differently: some log and return
        /// a fallback, others read its fields directly and so expect the id to exist.
        /// </summary>
        public static SkillDataMangeer skillDataManager = new SkillDataMangeer();
        public static IteamDataMangeer iteamDataManager = new IteamDataMangeer();

        public static string version = "1.0.1";
        // 0.0.5--------------------修改bug，如果从高到底偷偷摸摸改存档文件可能会让塔人数变多。
        // 0.0.6--------------------更改联网通信方式 从同步改为异步式，目的是防止联网错误导致key累计大量的金币。
        // 0.0.7----优化事件表2 刷新显示数据的bug。---封号手段1
        //0.0.8------左下角y改成x排列。优化了玩家登录界面先选择登录的方式。---封号手段2
        //0.0.9------修复了扫荡模式 圣诞老人不显示t图标的bug。修复了类型>5  会出现 is_ex_data = 0 的错误情况。
        //0.1.0------小优化-左下角加黑边保证字体清晰可见 优化商城和背包新物品红点显示逻辑
        //0.1.1------修复无限读条，体力无限刷的bug
        //0.1.2------控制下主页bg的相关使用
        //0.1.3------控制下主页bg的相关数据使用，已全部代码化。
        //0.1.4------修复bug  主页bg数据显示错误的bug、修复只看扫荡模式下的BUG、修复点击连续3次商城无法弹出界面的bug
        //0.1.5------修复pc上引导bug、增加扫荡界面和挑战界面提示，优化主界面申请NFT流程
        //0.1.6------修复全面屏ios上的bug。增加了无tc不启动的限制。增加了战力数据表。
        //0.1.7------修复了土豆专用画质报错的bug，撤销了金币购买体力4k限制。增大黑棋key代币除数。 BUG----调整了TC显示。
        //0.1.8------优化了数据再次进入游戏读取的速度。修复了在xxoo的相关BUG。
        //0.1.9------增大倍率和变小小怪血量。修复主页背包过多人物卡顿、修复花费1200金币购买兑换码再购买出现显示错误bug。调整挑战频次配置。
        //0.2.0------修复气泡框透明问题（xq关卡数据请求相关）修复主界面体力购买的bug
        //0.2.1——---修复购买兑换码报错的bug。
        //0.2.2------修复无限点击扫荡从而直接提升数量无限的BUG。修复explore提升属性数值获取流程错误的bug。
        //0.2.3------com 修复合成界面，合成界面火箭替换为火箭 6级->8级
        //0.2.4------com 修复合成界面，合成界面火箭替换为火箭 6级->8级--修复于0.2.3版中
        //0.2.5------小优化，背包增加显示总战力
        //0.2.6------增加白名单限制继续密码的存储
        //0.2.8------优化法师护盾（绝对安全盾）显示问题。
        //0.2.8.1___优化降回合流程
        //0.2.9.0___优化XQ的关卡名字
        //0.2.9.1.1___优化XQ的关卡名字
        //0.2.9.2____优化XQ的连环浪模式。
        //0.2.9.3 ---- 优化breach的请求显示次数
        //0.2.9.4-----完成取消数据记录从服务器获取，保证传回服务器数据正确，服务器优化保存后端仓库的逻辑，优化主线击杀不网络请求
		//1.0.0-------优化黑市场源码解耦的部分，增强后续再对接其他场景市场不同NFT数据的处理能力。新加离线战力显示（向下取100）。增加攻速上限20
		//1.2.0--------安卓打包采用设置好的包名。Il2Cpp编译器。
		//1.2.0---fd1----没打包机是修改语言选择初始化流程。
		//1.2.1-fd1------预制体匹配错误，取消胜利延迟时间+0.75s
		//1.2.2 ---补全NPC该有状态通用初始化问题， 新手流程没有NPC出现
		//1.2.3-Eng--解决怪物卡死--双语化
		//1.2.3---双语化XHQ、取消关卡里的过度冗余动画
		//1.2.4---完成白蓝关卡圣诞老人ss的的触发的延长时间，修改这个版本的时候下载一个

        public static int[] Tr自动回血阀 = new int[4];

        #region 更新BP处理


        /// <summary>
        /// Rebuilds the main backpack from two parallel ';'-separated lists, pairing the n-th id in
        /// info with the n-th count in nums, so "101;205" with "3;1" gives item 101 ×3 and item 205
        /// ×1. The dictionary is cleared first, so an empty info leaves an empty backpack, and
        /// DisposeBackPackInfo runs in every case. int.Parse throws on any non-numeric piece,
        /// including the empty piece a trailing ';' leaves. nums needs at least as many entries as
        /// info, and a repeated id makes Dictionary.Add throw.
        /// </summary>
        public static void UpdateBPDic(string info, string nums)
        {
            DF.bpItemDataDic.Clear();
            if (!string.IsNullOrEmpty(info))
            {
                int[] intInfo = Array.ConvertAll(info.Split(';'), int.Parse);
                int[] intNum = Array.ConvertAll(nums.Split(';'), int.Parse);
                for (int i = 0; i < intInfo.Length; i++)
                {
                    DF.bpItemDataDic.Add(intInfo[i], new LORRADEX.Iteam
                    {
                        iteamID = intInfo[i],
                        count = intNum[i]
                    });
                }
            }

            LORRADEXTools.DisposeBackPackInfo();
        }

        /// <summary>
        /// Same rebuild from an id-to-count dictionary. Its keys are unique, so Add cannot collide.
        /// A null dictionary clears the backpack and still calls DisposeBackPackInfo.
        /// </summary>
        public static void UpdateBPDic(Dictionary<int, int> ItemDic)
        {
            DF.bpItemDataDic.Clear();
            if (ItemDic != null)
            {
                foreach (var item in ItemDic)
                {
                    DF.bpItemDataDic.Add(item.Key, new LORRADEX.Iteam
                    {
                        iteamID = item.Key,
                        count = item.Value
                    });
                }
            }

            LORRADEXTools.DisposeBackPackInfo();
        }

        //解析道具属性
        public static void IteamDataAnalysis(int itemID)
        {
            // Adds one unit of itemID to the main backpack after showing the HUD with localized
            // text 7 followed by the item's name. The name list's first entry is read without a
            // check, so itemID is expected to exist in the item table.
            List<string> iteamDesc = GameData.GetIteamNameAndDesc(itemID);

            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(7) + iteamDesc[0]);

            // An existing entry gets its count raised by one, and a new id gets an Iteam with
            // count 1, so repeated calls for the same id never add a duplicate key.
            if (DF.bpItemDataDic.ContainsKey(itemID))
            {
                DF.bpItemDataDic[itemID].count++;
            }
            else
            {
                DF.bpItemDataDic.Add(itemID, new LORRADEX.Iteam() {iteamID = itemID, count = 1});
            }

            // Runs after the count change so whatever DisposeBackPackInfo rebuilds sees the new
            // amount.
            LORRADEX.LORRADEXTools.DisposeBackPackInfo();
        }

        //关卡
        public static void IteamDataAnalysisXHQ(int itemID, bool 是否展现hud=true)
        {
            // Stage variant with the same add-one logic, written to the separate
            // DF.bpItemDataDicXHQ and refreshed through DisposeBackPackInfoXHQ; the main backpack
            // is not touched. The name lookup still runs when the HUD is off, so the id is still
            // expected to exist.
            List<string> iteamDesc = GameData.GetIteamNameAndDesc(itemID);
            if (是否展现hud)
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(7) + iteamDesc[0]);
            }
            if (DF.bpItemDataDicXHQ.ContainsKey(itemID))
            {
                DF.bpItemDataDicXHQ[itemID].count++;
            }
            else
            {
                DF.bpItemDataDicXHQ.Add(itemID, new LORRADEX.Iteam() { iteamID = itemID, count = 1 });
            }
            LORRADEX.LORRADEXTools.DisposeBackPackInfoXHQ();
        }
        /// <summary>
        /// Reads the item table, not the skill table, for this id. It returns true only when BangD
        /// is exactly 1. Any other value gives false, and so does an id missing from the table,
        /// which also logs an error.
        /// </summary>
        public static bool GetBDState(int skillId)
        {
            IteamData data = iteamDataManager.GetData(skillId);
            if (data != null)
            {
                if (data.BangD == 1)
                {
                    return true;
                }

                return false;
            }

            Debug.LogError("不存在此技能：" + skillId);
            return false;
        }

        /// <summary>
        /// Icon name from the skill table. An unknown id logs an error and returns an empty string
        /// rather than null.
        /// </summary>
        public static string GetSkillIcon(int skillId)
        {
            IteamData data = skillDataManager.GetData(skillId);
            if (data != null)
            {
                return data.Icon;
            }

            Debug.LogError("不存在此技能：" + skillId);
            return "";
        }

        /// <summary>
        /// Icon name from the item table, with the same empty-string fallback for unknown ids.
        /// </summary>
        public static string GetIteamIcon(int propID)
        {
            IteamData data = iteamDataManager.GetData(propID);
            if (data != null)
            {
                return data.Icon;
            }

            Debug.LogError("不存在此物品：" + propID);
            return "";
        }

        /// <summary>
        /// Item value taken from the JiaZhi field; unknown ids log an error and give 0.
        /// </summary>
        public static int GetItemPrice(int propID)
        {
            var data = iteamDataManager.GetData(propID);
            if (data != null)
            {
                return data.JiaZhi;
            }
            Debug.LogError("不存在此物品：" + propID);
            return 0;
        }

        /// <summary>
        /// 获得技能的信息列表    0=name      1=info_______当然是当前选择语言的
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static List<string> GetSkillNameAndDesc(int skillId)
        {
            // Builds a two-entry list with the name at index 0 and the description at index 1.
            // DF.language 0 picks Name and Info; every other value picks the English fields.
            // Unknown ids log an error and return null instead of an empty list.
            List<string> list = new List<string>();
            IteamData data = skillDataManager.GetData(skillId);
            if (data != null)
            {
                if (DF.language == 0)
                {
                    list.Add(data.Name);
                    list.Add(data.Info);
                }
                else
                {
                    list.Add(data.EnglishName);
                    list.Add(data.EnglishInfo);
                }

                return list;
            }

            Debug.LogError("不存在此技能：" + skillId);
            return null;
        }

        /// <summary>
        /// 获得道具的信息列表    0=name      1=info_______当然是当前选择语言的
        /// </summary>
        /// <param name="propID"></param>
        /// <returns></returns>
        public static List<string> GetIteamNameAndDesc(int propID)
        {
            // Item counterpart with the same index layout and language switch. An unknown id only
            // logs a warning and returns null, and IteamDataAnalysis and IteamDataAnalysisXHQ
            // index that result without a check.
            List<string> list = new List<string>();
            IteamData data = iteamDataManager.GetData(propID);
            if (data != null)
            {
                if (DF.language == 0)
                {
                    list.Add(data.Name);
                    list.Add(data.Info);
                }
                else
                {
                    list.Add(data.EnglishName);
                    list.Add(data.EnglishInfo);
                }

                return list;
            }

            Debug.LogWarning("不存在此物品：" + propID);
            return null;
        }

        public static string GetIteamName(int propID)
        {
            // Ids of zero or below return the literal "无" without a table lookup. Positive ids are
            // expected to exist, because the record is read without a null check.
            if (propID <= 0)
            {
                return "无";
            }

            var item = iteamDataManager.GetData(propID);
            if (DF.language == 0)
            {
                return item.Name;
            }
            else
            {
                return item.EnglishName;
            }
        }

        public static int GetIteamRarity(int propID)
        {
            // Id 0 and ids absent from the table both give rarity 0; negative ids still go to the
            // table.
            if (propID == 0)
            {
                return 0;
            }

            IteamData data = iteamDataManager.GetData(propID);
            if (data != null)
            {
                return data.Rarity;
            }

            return 0;
        }

        public static int GetSkillRarity(int skillID)
        {
            // Id 0 gives 0; any other id is read from the skill table without a null check, so it
            // must exist there.
            if (skillID == 0)
            {
                return 0;
            }

            return skillDataManager.GetData(skillID).Rarity;
        }

        public static int GetIteamType(int propID)
        {
            // Id 0 gives type 0; other ids must exist in the item table.
            if (propID == 0)
            {
                return 0;
            }

            return iteamDataManager.GetData(propID).Type;
        }

        public static string GetIteamDesc(int propID)
        {
            // Localized item description chosen by DF.language. There is no id guard or null
            // check, so the id must exist in the item table.
            var item = iteamDataManager.GetData(propID);

            if (DF.language == 0)
            {
                return item.Info;
            }
            else
            {
                return item.EnglishInfo;
            }
        }

        public static string GetSkillDesc(int skillId)
        {
            // Localized skill description using the same language switch; the id must exist in the
            // skill table.
            var item = skillDataManager.GetData(skillId);

            if (DF.language == 0)
            {
                return item.Info;
            }
            else
            {
                return item.EnglishInfo;
            }
        }


        public static string GetSkillName(int skillId)
        {
            // Localized skill name; the id must exist in the skill table.
            var item = skillDataManager.GetData(skillId);

            if (DF.language == 0)
            {
                return item.Name;
            }
            else
            {
                return item.EnglishName;
            }
        }

        #endregion

        #region 点数细则

        /// <summary>
        /// 数据说明：
        /// 1（层数）2（本层增加的点数从文本表里获取）
        /// </summary>
        /// <param name="cTrID"></param>
        /// <param name="cValue"></param>
        public static void AddLever(int cTrID, int cValue) //3.11 蓝色回场需要清空  
        {
            //更新玩家点数状态
            DF.playerData.Lever[cTrID] += cValue;
            // One level-up: Lever was raised just above, and the same cValue now goes into each of
            // the four stat pools. Each Add*Spot call also takes cValue from SpotSurplus, plays
            // the upgrade sound and rebuilds DF.pDt. So cValue 1 raises every stat by 1, lowers
            // SpotSurplus by 4 and rebuilds DF.pDt four times. AddHpSpot also heals the tower by
            // the added HP.
            AddHpSpot(cTrID, cValue);
            AddAttSpot(cTrID, cValue);
            AddAttSPSpot(cTrID, cValue);
            AddAttRGSpot(cTrID, cValue);
        }


        //旧的范围加成逻辑        //范围优化
    public static float RGAddNum_old(int cTrId, LORRADEX.PlayerData cPlayData)
    {
        // Reads the range points from cPlayData.AttRGSpot[cTrId] instead of taking them as an
        // argument. For the same point count it returns exactly what RGAddNum returns.
        if (cTrId == 0)
        {
        	if (cPlayData.AttRGSpot[cTrId] <= 1)
	            {
	                return 0.1f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 2)
	            {
	                return  0.2f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 3)
	            {
	                return  0.3f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 4)
	            {
	                return 0.35f;
	            }
	            else
	            {
	                return ((float)Math.Log10(cPlayData.AttRGSpot[cTrId])) * 0.5f + (cPlayData.AttRGSpot[cTrId] * 0.0035f);
	            }
        }
        else if (cTrId == 1)
        {
        	if (cPlayData.AttRGSpot[cTrId] <= 1)
	            {
	                return 0.1f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 2)
	            {
	                return  0.3f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 3)
	            {
	                return  0.4f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 4)
	            {
	                return 0.6f;
	            }
	            else
	            {
	                return ((float)Math.Log10(cPlayData.AttRGSpot[cTrId])) * 1.0f + (cPlayData.AttRGSpot[cTrId] * 0.015f);
	            }
        }
        else if (cTrId == 2)
        {
        	if (cPlayData.AttRGSpot[cTrId] <= 1)
	            {
	                return 0.2f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 2)
	            {
	                return  0.4f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 3)
	            {
	                return  0.5f;
	            }
	            else if (cPlayData.AttRGSpot[cTrId] == 4)
	            {
	                return 0.7f;
	            }
	            else
	            {
	                return ((float)Math.Log10(cPlayData.AttRGSpot[cTrId])) * 1.0f + (cPlayData.AttRGSpot[cTrId] * 0.045f);
	            }
        }
        else if (cTrId == 3)
        {
            if (cPlayData.AttRGSpot[cTrId] <= 1)
            {
                return 0.1f;
            }
            else if (cPlayData.AttRGSpot[cTrId] == 2)
            {
                return  0.2f;
            }
            else if (cPlayData.AttRGSpot[cTrId] == 3)
            {
                return  0.35f;
            }
            else if (cPlayData.AttRGSpot[cTrId] == 4)
            {
                return 0.4f;
            }
            else
            {
                return ((float)Math.Log10(cPlayData.AttRGSpot[cTrId])) * 0.5f + (cPlayData.AttRGSpot[cTrId] * 0.012f);
            }
        }
      
        return 0;
    }
	/// <summary>
	/// Turns range points into a range bonus for each tower type. Points 1 to 4 use fixed steps,
	/// and 0 or below counts as 1. From 5 on, each type uses k·log10(points) + points·c with its
	/// own k and c. Tower ids outside 0 to 3 get 0. With 10 points the four types give 0.535, 1.15,
	/// 1.45 and 0.62.
	/// </summary>
	public static float RGAddNum(int cTrId, int cRGspot)
    {
        if (cTrId == 0)
        {
        	if (cRGspot <= 1)
	            {
	                return 0.1f;
	            }
	            else if (cRGspot == 2)
	            {
	                return  0.2f;
	            }
	            else if (cRGspot == 3)
	            {
	                return  0.3f;
	            }
	            else if (cRGspot == 4)
	            {
	                return 0.35f;
	            }
	            else
	            {
	                // At 5 points this gives 0.5·0.699 + 0.0175 ≈ 0.367, just above the fixed 0.35
	                // at 4 points, so the curve keeps rising across the switch.
	                return ((float)Math.Log10(cRGspot)) * 0.5f + (cRGspot * 0.0035f);
	            }
        }
        else if (cTrId == 1)
        {
        	if (cRGspot <= 1)
	            {
	                return 0.1f;
	            }
	            else if (cRGspot == 2)
	            {
	                return  0.3f;
	            }
	            else if (cRGspot == 3)
	            {
	                return  0.4f;
	            }
	            else if (cRGspot == 4)
	            {
	                return 0.6f;
	            }
	            else
	            {
	                // Type 1 at 5 points gives 0.699 + 0.075 ≈ 0.774, after 0.6 at 4 points.
	                return ((float)Math.Log10(cRGspot)) * 1.0f + (cRGspot * 0.015f);
	            }
        }
        else if (cTrId == 2)
        {
        	if (cRGspot <= 1)
	            {
	                return 0.2f;
	            }
	            else if (cRGspot == 2)
	            {
	                return  0.4f;
	            }
	            else if (cRGspot == 3)
	            {
	                return  0.5f;
	            }
	            else if (cRGspot == 4)
	            {
	                return 0.7f;
	            }
	            else
	            {
	                // Type 2 at 5 points gives 0.699 + 0.225 ≈ 0.924, after 0.7 at 4. It has the
	                // largest log and linear factors, so from 5 points on it is the highest of the
	                // four types.
	                return ((float)Math.Log10(cRGspot)) * 1.0f + (cRGspot * 0.045f);
	            }
        }
        else if (cTrId == 3)
        {
            if (cRGspot <= 1)
            {
                return 0.1f;
            }
            else if (cRGspot == 2)
            {
                return  0.2f;
            }
            else if (cRGspot == 3)
            {
                return  0.35f;
            }
            else if (cRGspot == 4)
            {
                return 0.4f;
            }
            else
            {
                // Type 3 at 5 points gives 0.349 + 0.06 ≈ 0.409, after 0.4 at 4.
                return ((float)Math.Log10(cRGspot)) * 0.5f + (cRGspot * 0.012f);
            }
        }
      
        // Any other tower id falls through to a zero bonus.
        return 0;
    }

        /// <summary>
        /// Spends cValue points on HP for tower cTrID. Each _yg field is kept at its live value
        /// plus 999, and LoadingPDtByTCP checks every pair with a tolerance of 5. Both sides of
        /// each pair must therefore change before the rebuild at the end; moving only one side
        /// would make that rebuild call FreezeAC.
        /// </summary>
        public static void AddHpSpot(int cTrID, int cValue) //3.11 蓝色回场需要清空  
        {
            DF.playerData.HpSpot[cTrID] += cValue;
            DF.playerData.HpSpot_yg[cTrID] = DF.playerData.HpSpot[cTrID] + 999;


           Debug.Log(" AddHpSpot   DF.playerData.SpotSurplus[cTrID] = " + DF.playerData.SpotSurplus[cTrID]);
            // SpotSurplus and its shadow drop by the same amount, which keeps their 999 offset; a
            // negative cValue refunds points the same way.
            DF.playerData.SpotSurplus[cTrID] += -cValue;
            DF.playerData.SpotSurplus_yg[cTrID] += -cValue;
            AudioManager.Instance.PlayAudioEffect("升级音效", 0.30f, 2.0f);
            // DF.pDt is rebuilt from the updated player data, so DataTrHpMax already includes the
            // new points when AddHpCur clamps the heal below.
            DF.pDt = LoadingPDtByTCP(DF.playerData); //更新当前属性  

            // Heals by the HP the new points are worth, cValue × TrUpHpAddNum for this tower: 2
            // points at a rate of 20 add 40, capped at the new maximum. AddHpCur only applies
            // heals to a tower whose HP is above 0.
            AddHpCur(cTrID, (float) (cValue * DataConfig.TrUpHpAddNum[cTrID])); //血量同步增加  
        }

        /// <summary>
        /// Attack points use the same bookkeeping as AddHpSpot: live value, shadow at +999, surplus
        /// and its shadow, sound and DF.pDt rebuild. Current HP is not changed.
        /// </summary>
        public static void AddAttSpot(int cTrID, int cValue) //3.11 蓝色回场需要清空  
        {
            DF.playerData.AttSpot[cTrID] += cValue;
            DF.playerData.AttSpot_yg[cTrID] = DF.playerData.AttSpot[cTrID] + 999;

            DF.playerData.SpotSurplus[cTrID] += -cValue;
            DF.playerData.SpotSurplus_yg[cTrID] += -cValue;
            AudioManager.Instance.PlayAudioEffect("升级音效", 0.30f, 2.0f);
            DF.pDt = LoadingPDtByTCP(DF.playerData); //更新当前属性  
        }

        /// <summary>
        /// Attack-speed points, with the same shadow and surplus bookkeeping followed by a DF.pDt
        /// rebuild.
        /// </summary>
        public static void AddAttSPSpot(int cTrID, int cValue) //3.11 蓝色回场需要清空  
        {
            DF.playerData.AttSPSpot[cTrID] += cValue;
            DF.playerData.AttSPSpot_yg[cTrID] = DF.playerData.AttSPSpot[cTrID] + 999;

            DF.playerData.SpotSurplus[cTrID] += -cValue;
            DF.playerData.SpotSurplus_yg[cTrID] += -cValue;
            AudioManager.Instance.PlayAudioEffect("升级音效", 0.30f, 2.0f);
            DF.pDt = LoadingPDtByTCP(DF.playerData); //更新当前属性  
        }

        /// <summary>
        /// Range points, with the same shadow and surplus bookkeeping followed by a DF.pDt rebuild.
        /// </summary>
        public static void AddAttRGSpot(int cTrID, int cValue) //3.11 蓝色回场需要清空  
        {
            DF.playerData.AttRGSpot[cTrID] += cValue;
            DF.playerData.AttRGSpot_yg[cTrID] = DF.playerData.AttRGSpot[cTrID] + 999;

            DF.playerData.SpotSurplus[cTrID] += -cValue;
            DF.playerData.SpotSurplus_yg[cTrID] += -cValue;
            AudioManager.Instance.PlayAudioEffect("升级音效", 0.30f, 2.0f);
            DF.pDt = LoadingPDtByTCP(DF.playerData); //更新当前属性  
        }
        
        #endregion

        #region ---他的血相关---

        /// <summary>
        /// 2.1版本------给塔目标血量增加---并统一更新相关格子数据\
        /// 需要被调用的变化有  1小怪攻击塔   2小怪死亡的时候加血  
        /// </summary>
        /// <param name="cTrID"></param>
        /// <param name="cValue"></param>
        /// <param name="enemyCC"></param>
        public static void AddHpCur(int cTrID, float cValue, ScrEy enemyCC = null, Vector3 vector3 = default(Vector3))
        {
            // Applies a change to a tower's current HP. cValue of 0 or below is damage and goes
            // through skill reductions, a defense curve and floating text; a positive cValue is
            // healing. Afterwards HP is clamped to DataTrHpMax, survival skills run when it
            // reaches 0, and the HP bar, shader and head position are refreshed. Only tower ids 0
            // to 3 are handled; any other id returns with no effect.
            if (cTrID < 0 || cTrID > 3)
            {
                return;
            }

            ScrTr pTr = ScrTrM.Ins.Tr_z[cTrID];
            // A zero vector means no hit position was passed, so the text appears at the tower. A
            // hit exactly at the world origin is treated the same way.
            if (vector3 == Vector3.zero)
            {
                vector3 = pTr.transform.position;
            }

            // LoadingPDtByTCP sets DataTrHpMax_yg to DataTrHpMax plus HpMax_ygPwNum, so this
            // difference is 0 after a rebuild. If it falls to -10 or lower, FreezeAC is called and
            // the HP change still goes ahead.
            if (DF.pDt.DataTrHpMax_yg[cTrID] - DF.pDt.HpMax_ygPwNum[cTrID] - DF.pDt.DataTrHpMax[cTrID]<=-10)
            {
            
                Debug.LogError("外挂处理 = 6"); 
                GameManager.Instance.FreezeAC(10f);
            }

            if (cValue <= 0)
            {
                // dmg keeps the raw incoming amount, before any skill or defense change, for the
                // low-damage replacement further down.
                var dmg = cValue;
				
				float d零度防御倒计时 = Utils.GetTimeDicByKey("绝对防御_", DF.零度防御倒计时, "倒计时");
                // While DF.零度防御倒计时 is positive and the timer value read through
                // Utils.GetTimeDicByKey is zero or more, the hit is absorbed. Only the "零度防御" text
                // shows, and the method returns before any HP, kill or display update.
                if (DF.零度防御倒计时 > 0 && d零度防御倒计时 >= 0)
                {
                    UIManageCC.Instance.飙血ShowFloatingText(vector3, "零度防御", "零度防御",
                                   new Color(0, 55, 155), 4.5f, 4);
                    return;
                }
                // Once the timer value goes below zero, the counter is set back to 0, so later
                // hits skip this block entirely.
                if (DF.零度防御倒计时 > 0 && d零度防御倒计时 <= 0)
                {
                    DF.零度防御倒计时=0;
                }

                // The enemy's expected-damage total gets the raw amount. After 计算Tr受伤效果, its
                // real-damage total gets the reduced amount, so the two totals show how much the
                // skills removed.
                if (enemyCC != null)
                {
                    enemyCC.EyAb.EyShow.展_累计预计伤害 += cValue;
                }

                //多种技能影响伤害的值最终cValue
                cValue = 计算Tr受伤效果(cTrID, cValue);

                if (enemyCC != null)
                {
                    enemyCC.EyAb.EyShow.展_累计真实伤害 += cValue;
                }

                //1~4层保护机制 如果一击就砍10%的血就显示0
                if ((DF.playerData.layer <= 4) && (-cValue >= (DF.playerData.HpCur[cTrID] / 10d)))
                {
                    // Protection on layers 4 and below: any single hit of at least a tenth of
                    // current HP is zeroed. With 500 HP, a -60 hit is at least 50 and becomes 0,
                    // while a -40 hit passes.
                    cValue = 0;
                }

                float n防御 = Utils.Get防御By血量((float) DF.pDt.DataTrHpMax[cTrID]);

                // Defense curve: a hit of size d against defense n from Utils.Get防御By血量 costs
                // d²/(d + n). Large hits lose little and small ones shrink toward zero: with n =
                // 100, d = 100 costs 50 and d = 10 costs about 0.9.
                var c_b = -(cValue * cValue) / (-cValue + n防御);

                // Size of the floating text, from Utils.Get飙血的bl for the reduced damage against
                // max HP, enlarged by 1.3.
                float ss_bl = Utils.Get飙血的bl(c_b, (long) DF.pDt.DataTrHpMax[cTrID]) * 1.3f;

                //零度防御
                if (dmg < -200 && c_b >= -1)
                {
                    // When the raw hit exceeded 200 but the curve cut it to 1 or less, this
                    // replacement is applied: |dmg|/88.66 plus a Utils.GetR(0, |dmg|/218.8 + 2.34)
                    // term. For dmg = -886.6 the fixed part is 10 and the upper GetR bound is
                    // about 6.39.
                    c_b = -(Mathf.Abs(dmg) / 88.66f + Utils.GetR(0, Mathf.Abs(dmg) / 218.8f + 2.34f));
                }
                string info;
                string type = "扣血";
                Color color = new Color(255, 0, 0);
                // The shown number is c_b scaled by Utils.GetR(0.8, 1.5) plus Utils.GetR(0, 3),
                // while HP below changes by c_b itself, so the text need not equal the HP lost.
                info = " " + ((int) (c_b * Utils.GetR(0.8f, 1.5f) + Utils.GetR(0, 3)));
                // The check truncates, so any c_b between -1 and 0 shows as a green "0" even
                // though that fraction is still subtracted.
                if ((int) c_b == 0)
                {
                    info = "0";
                    type = "0";
                    color = new Color(0, 255, 0);
                }

                UIManageCC.Instance.飙血ShowFloatingText(vector3, info, type,
                                                        color, ss_bl, 3);
                
                
                DF.playerData.HpCur[cTrID] += c_b;

                // Damage never leaves HP below 0, and that zero is what the death branch below
                // tests for.
                if (DF.playerData.HpCur[cTrID] < 0)
                {
                    DF.playerData.HpCur[cTrID] = 0;
                }

                // Reflect and absorb effects on the attacker run after HP is reduced. They use the
                // tower id stored on the enemy rather than cTrID.
                if (enemyCC != null)
                {
                    //处理反甲反击吸收等业务逻辑
                    enemyCC.处理反甲反击吸收等业务逻辑(enemyCC.EyAb.准备打的TrId);
                }
            }
            else
            {
                // Healing only applies to a tower that still has HP, so a tower at 0 stays there
                // under heals; the revive paths set HP directly instead.
                if (DF.playerData.HpCur[cTrID] > 0)
                {
                    DF.playerData.HpCur[cTrID] += cValue;
                }
            }

            // Both branches end here. The upper clamp covers heals and damage alike. The death
            // check only runs while 能力激活阀 is set, so a tower already processed as dead isn't
            // handled twice.
            if (DF.playerData.HpCur[cTrID] >= DF.pDt.DataTrHpMax[cTrID])
            {
                DF.playerData.HpCur[cTrID] = DF.pDt.DataTrHpMax[cTrID];
            }
            else if (DF.playerData.HpCur[cTrID] <= 0 && pTr.能力激活阀)
            {
                bool 继续存活 = false;
                Debug.Log("-><color=#9400D3>塔<" + cTrID + "> 发生死亡__开始执行 初次死亡打断流程</color>");
                // The skill list comes from DF.pDt, so survival skills follow the skill set of the
                // last LoadingPDtByTCP call.
                List<int> sklist = DF.pDt.Sklist[cTrID];
                //发生死亡的时候  先经过检测蛮王->复活
                if (Utils.YFHaveSkId(17061, sklist))
                {
                    Debug.Log("-><color=#9400D3>塔<" + cTrID + "> 存在<<蛮王>>类型技能开始检测</color>");
                    // 17061 opens a survival window on the first lethal hit: the countdown is set
                    // to Time.time plus the skill level in seconds. Every lethal hit until then
                    // leaves the tower at 1 HP, so at level 2 with a first death at time 100, hits
                    // until 102 are survived.
                    int ls_skLv = Utils.GetSkLv(17061, sklist);
                    // 蛮王阀 stays set after the window closes, so no new window opens until a revive
                    // below clears it.
                    if (pTr.蛮王阀 == false)
                    {
                        pTr.蛮王阀 = true;
                        pTr.蛮王倒计时 = Time.time + ls_skLv;
                    }

                    if (pTr.蛮王阀 && pTr.蛮王倒计时 >= Time.time)
                    {
                        Debug.Log("差值 = " + (pTr.蛮王倒计时 - Time.time) + "   蛮王倒计时[i] = " + pTr.蛮王倒计时 + "  Time.time = " + Time.time);
                        UIManageCC.Instance.飙血ShowFloatingText(vector3, "坚持不懈", "坚持不懈",
                                                                 new Color(255, 255, 0), 3.5f, 4);
                        DF.playerData.HpCur[cTrID] = 1;
                        继续存活 = true;
                    }
                }

                if (Utils.YFHaveSkId(17041, sklist))
                {
                    Debug.Log("-><color=#9400D3>塔<" + cTrID + "> 存在<<复活>>类型技能开始检测</color>");
                    int ls_skLv = Utils.GetSkLv(17041, sklist);
                    // 17041 revive: the level picks a chance of 0.08, 0.15 or 0.25. That chance is
                    // rolled once per copy of the skill in any tier, stopping at the first
                    // success.
                    float ls_bl = Utils.GetBlByLv(ls_skLv, new float[] {0.08f, 0.15f, 0.25f});
                    // This loop also runs when 17061 already held the tower at 1 HP; a success
                    // then still restores full HP.
                    for (int i = 0; i < Utils.YFHaveSk_不分高低_Sum(17041, sklist); i++)
                    {
                        Debug.Log("-><color=#9400D3>ls_skLv = " + ls_skLv + "  ls_bl= " + ls_bl + "</color>  i技能个数 = " + i);
                        if (Utils.GetYFbyBl(ls_bl))
                        {
                            Debug.Log("-><color=#9400D3>塔 <" + cTrID + "> 复活了!</color>");
                            // A revive restores full HP and removes the extra attacks enemies were
                            // aiming at this tower. It also clears 蛮王阀, so a later death can open
                            // a new 17061 window.
                            DF.playerData.HpCur[cTrID] = DF.pDt.DataTrHpMax[cTrID];
                            UIManageCC.Instance.飙血ShowFloatingText(vector3, "复活成功", "复活成功",
                                                                     new Color(255, 255, 0), 3.5f, 4);
                            ScrEyM.Ins.将所有小兵对塔的额外攻击移除(cTrID);
                            pTr.蛮王阀 = false;
                            继续存活 = true;
                            break;
                        }
                    }
                }

                if (继续存活 == false) //真的死亡 
                {
                    // Neither skill saved the tower. HP is forced to 0 and its attack speed in
                    // DF.pDt is zeroed until DF.pDt is next rebuilt. The tower then leaves the
                    // alive list, the enemy's kill count rises, and the head is hidden with the
                    // tower deactivated.
                    DF.playerData.HpCur[cTrID] = 0;
                    DF.pDt.DataTrAttSP[cTrID] = 0;
                    ScrTrM.Ins.增减存活塔List_YW(pTr, -1);
                    if (enemyCC != null)
                    {
                        enemyCC.EyAb.EyShow.展_累计杀敌++;
                    }

                    pTr.显示隐藏_头部_并控制塔的激活(false);
                }
            }

            // 塔血量数值实时更新显示
            pTr.LoadHpCur(DF.playerData.HpCur[cTrID]);
            // Below 97% of max HP, the HP ratio drives the shader and lowers the head by up to
            // 0.99 units; at half HP the head sits at -0.495. Above that mark, this call leaves
            // both unchanged.
            if (DF.playerData.HpCur[cTrID] < DF.pDt.DataTrHpMax[cTrID]*0.97f)
            {

                float 死过待定 = (float)(DF.playerData.HpCur[cTrID] / DF.pDt.DataTrHpMax[cTrID]);
                if (DF.playerData.HpCur[cTrID] <= 0)
                {
                    // A dead tower passes 0.0001 to HpValue instead of 0, and its head drops to
                    // about -0.99.
                    死过待定 = 0.0001f;
                }
                pTr.Eff_出生shader.HpValue(死过待定);
                
                
                pTr.头部.localPosition = new Vector3(0, (1-死过待定) * -0.99f, 0);
            }
        }

        //---开始绘画或者读取存档时候用到，防止出现被打的特效----
        public static void Set4个塔初始TrHpCur_z()
        {
            // Sets all four towers to full HP from DF.pDt, so DF.pDt must already be built.
            // LoadHpCur gets false as its second argument here, which AddHpCur's call does not
            // pass.
            for (int i = 0; i < 4; i++)
            {
                DF.playerData.HpCur[i] = DF.pDt.DataTrHpMax[i];
                ScrTrM.Ins.Tr_z[i].LoadHpCur(DF.playerData.HpCur[i], false);
            }
        }

        #endregion

        #region 淤泥

        //返回淤泥下降阈值
        public static float GetBlBy淤泥()
        {
            // Returns 1 when Utils.YFHaveSkId finds no 16021 in DF.pDt.HjSkList. Otherwise the
            // first entry equal to 16023, 16022 or 16021 decides 0.2, 0.3 or 0.4, so list order,
            // not tier, picks the result. LoadingPDtByTCP fills HjSkList from all four towers.
            float ls1 = 1;
            if (Utils.YFHaveSkId(16021, DF.pDt.HjSkList))
            {
                for (int i = 0; i < DF.pDt.HjSkList.Count; i++)
                {
                    if (DF.pDt.HjSkList[i] == 16023)
                    {
                        ls1 = 0.2f;
                        break;
                    }
                    else if (DF.pDt.HjSkList[i] == 16022)
                    {
                        ls1 = 0.3f;
                        break;
                    }
                    else if (DF.pDt.HjSkList[i] == 16021)
                    {
                        ls1 = 0.4f;
                        break;
                    }
                }
            }

            return ls1;
        }

        #endregion

        #region 点数细则

        //		2021年9月6日update---------编辑器和移动端计算出的结果不同   
        //  金币计算公式   匹配编辑器
        //        在总点数不变的情况下,如果是平均战力的简单模式下升级应该花A金币
        //        如果是血师模式升级应该花1.3A 金币
        //        如果是速范师模式应该是1.6A
        //        如果是暴击师模式应该是2.2A
        // 如果是平均战力血师模式应该是最贵的    i与i=+1 的差距是1.5倍
        public static long Get升级需要的金币(int level, int type = 0, int cTrId = 0)
        {
            // A level of 105 or more calls FreezeAC, but the price is still computed and returned.
            if (level >= 105)
            {
                
                Debug.LogError("外挂处理 = 7"); 
                GameManager.Instance.FreezeAC(10f);
            }
            if (type == 0)
            {
                // Default price is level⁴/3 + 10·level in int arithmetic with a truncating
                // division: level 10 costs 3333 + 100 = 3433.
                return level * level * level * level / 3 + 10 * level;
            }
            else
            {
                // Any type other than 0 is not used as passed; it is replaced by a class derived
                // from the tower's talents, skill slots and points.
                var playerdata = DF.playerData;
                ZzTr tr = playerdata.ZzTrList[cTrId];
                double 多尺度属性和 = tr.HpMax + tr.AtkMax + tr.AtkSPMax + tr.AtkRGMax;
                int 最大技能计算值 = playerdata.SkMaxNum[cTrId] * playerdata.SkMaxNum[cTrId] * playerdata.SkMaxNum[cTrId];
                int 属性点数之和_ =
                    playerdata.SpotSurplus[cTrId] + playerdata.HpSpot[cTrId] + playerdata.AttSpot[cTrId] +
                    playerdata.AttSPSpot[cTrId] + playerdata.AttRGSpot[cTrId] - level * 8 + 8;
                float ls_PH = playerdata.PH[cTrId];

                // The score combines the four talent maxima ×30, the cube of the skill slot count
                // ×2, and the point total minus 8 per level above 1 ×2. That sum is multiplied by
                // PH1 and PH and divided by 1000.
                double ls_总和 = (多尺度属性和 * 30 + 最大技能计算值 * 2 + 属性点数之和_ * 2) * playerdata.PH1[cTrId] *
                                 ls_PH / 1000d;

                // Above 5.5 the tower is priced as class 4, below 0.2 as class 2, otherwise class
                // 3. The exact 1.5 check on AtkRGMax and HpMax then overrides all three with class
                // 1.
                if (ls_总和 > 5.5d)
                {
                    type = 4; //血王
                }
                else if (ls_总和 < 0.2d)
                {
                    type = 2; //速范
                }
                else
                {
                    type = 3; //平均
                }

                if (tr.AtkRGMax == 1.5f && tr.HpMax == 1.5f)
                {
                    type = 1;
                }

                Int64 LS_gold = Convert.ToInt64(Math.Pow(level, 4)) / 3 + 10 * level;
                if (type == 1)
                {
                    // Class 1 costs level² + 10 and class 2 costs level + 1, so level 10 costs 110
                    // and 11 respectively.
                    LS_gold = level * level + 10;
                }
                else if (type == 2)
                {
                    LS_gold = level + 1;
                }
                else if (type == 3)
                {
                    // Class 3 multiplies level⁴/3 by the integer part of the score squared. A
                    // score below 1 drops that term to 0 and leaves 10·level; a score of 2
                    // multiplies it by 4.
                    LS_gold = Convert.ToInt64(Math.Pow(level, 4)) / 3 * ((int) (ls_总和 * ls_总和)) + 10 * level;
                }
                else if (type == 4)
                {
                    // Class 4 costs level⁵/8 + 10000·level, so level 10 costs 12500 + 100000 =
                    // 112500.
                    LS_gold = Convert.ToInt64(Math.Pow(level, 5)) / 8 + 10000 * level;
                }

                return LS_gold;
            }
        }

        #endregion

        /// <summary>
        /// 统计死亡总数的相关业务处理流程 - -> 
        /// --> 死亡数累计到一定数量后 --> 给已死亡的塔恢复部分血量并重新激活
        /// </summary>
        /// <param name="cTrID"></param>
        /// <param name="cValue"></param>
        public static void AddDataTrDeathEnemy(int cTrID, int cValue)
        {
            // Adds cValue to the tower's kill tally for ids 0 to 100. Other ids skip the tally but
            // still count toward 17181 below.
            if (cTrID >= 0 && cTrID <= 100)
            {
                DF.DataTrDeathEnemy[cTrID] += cValue;
            }

            if (Utils.YFHaveSkId(17181, DF.pDt.HjSkList))
            {
                // With 17181 in DF.pDt.HjSkList, each call raises the static counter by one
                // regardless of cValue. The threshold is 20 calls, lowered to 15 and 10 at skill
                // levels 2 and 3, and reaching it resets the counter.
                摆动死亡累计数++;
                int ls_nums = 20;
                int ls_sklv = Utils.GetSkLv(17181, DF.pDt.HjSkList);
                if (ls_sklv == 2)
                {
                    ls_nums = 15;
                }
                else if (ls_sklv == 3)
                {
                    ls_nums = 10;
                }

                if (摆动死亡累计数 >= ls_nums)
                {
                    摆动死亡累计数 = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (!ScrTrM.Ins.Tr_z[i].能力激活阀)
                        {
                            // Each inactive tower returns at DataTrHpMax / 10.2, about 9.8% of its
                            // maximum, rejoins the alive list and replays its spawn shader. DF.pDt
                            // is rebuilt once per tower brought back.
                            DF.playerData.HpCur[i] = DF.pDt.DataTrHpMax[i] / 10.2f;

                            DF.pDt = LoadingPDtByTCP(DF.playerData);

                            var pTr = ScrTrM.Ins.Tr_z[i];
                            ScrTrM.Ins.增减存活塔List_YW(pTr, 1);
                            pTr.Eff_出生shader.Set();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 一个新的 高质量流程设计的算法--又准又快--很稳定
        /// </summary>
        /// <param name="towerEntity">塔数据</param>
        /// <returns></returns>
        public static float GetZhanDouLi(TowerEntity towerEntity)
        {
            // Power rating: 1238.8 plus (talent sum/7 + 75 × skill term + 3.8 × points beyond 5
            // per level), times Growth and PeachHeart. The skill term sums Utils.Get一串少于6位数的个位数
            // over each skill id. Talents 70, skill term 4, 10 extra points and both multipliers
            // at 1 give 1238.8 + 10 + 300 + 38 = 1586.8.
            double ls_总和 = towerEntity.HpTalent + towerEntity.AtkTalent + towerEntity.AtkSpTalent + towerEntity.AtkRgTalent;


            int ls2 = 0;
            for (int i = 0; i < towerEntity.SkillList.Count; i++)
            {
                ls2 += Utils.Get一串少于6位数的个位数(towerEntity.SkillList[i]);
            }

            // Having fewer points than level × 5 makes this negative and lowers the rating.
            int ls_cha = (towerEntity.HpPoints + towerEntity.AtkPoints + towerEntity.AtkSpPoints + towerEntity.AtkRgPoints) - towerEntity.Level * 5;
            return (1238.8f + (float)((ls_总和 / 7d + ls2 * 75 + ls_cha * 3.8) *
                                      towerEntity.Growth *
                                      towerEntity.PeachHeart));
        }

        /// <summary>
        /// Builds combat stats for all four towers and returns a new DefaultPlayerData, which
        /// callers store in DF.pDt. Each tower first passes shadow checks that call FreezeAC with
        /// the given delay but never stop the calculation. It then gets base stats, random shadow
        /// offsets, per-tower multipliers, PH and PH1 bonuses, skill bonuses in a fixed order, and
        /// last the speed-driven attack boost. A null input returns an empty default object.
        /// </summary>
        public static DefaultPlayerData LoadingPDtByTCP(LORRADEX.PlayerData cPlayData, float c封号延迟 = 10)
        {
            DefaultPlayerData returnData = new DefaultPlayerData();

            if (cPlayData == null)
            {
                return returnData;
            }

            for (int i = 0; i < 4; i++)
            {
                // Each shadow pair should differ by exactly 999, which the Add*Spot methods
                // maintain; a drift of more than 5 calls FreezeAC.
                if (Mathf.Abs(cPlayData.SpotSurplus[i] - cPlayData.SpotSurplus_yg[i] + 999) > 5)
                {
                    Debug.LogError("cPlayData.SpotSurplus[i]=" + cPlayData.SpotSurplus[i] +
                                   "  cPlayData.SpotSurplus_yg[i] = " + cPlayData.SpotSurplus_yg[i]);
                    Debug.LogError("外挂处理 = 20_SpotSurplus_yg"); 
                    GameManager.Instance.FreezeAC(c封号延迟);
                }

                if (Mathf.Abs(cPlayData.HpSpot[i] - cPlayData.HpSpot_yg[i] + 999) > 5 ||
                    Mathf.Abs(cPlayData.AttSpot[i] - cPlayData.AttSpot_yg[i] + 999) > 5 ||
                    Mathf.Abs(cPlayData.AttSPSpot[i] - cPlayData.AttSPSpot_yg[i] + 999) > 5 ||
                    Mathf.Abs(cPlayData.AttRGSpot[i] - cPlayData.AttRGSpot_yg[i] + 999) > 5)
                {
                    Debug.LogError("cPlayData.HpSpot[i]=" + cPlayData.HpSpot[i] + "  cPlayData.HpSpot_yg[i] = " +
                                   cPlayData.HpSpot_yg[i]);
                    Debug.LogError("cPlayData.HpSpot[i]=" + cPlayData.AttSpot[i] + "  cPlayData.HpSpot_yg[i] = " +
                                   cPlayData.AttSpot_yg[i]);
                    Debug.LogError("cPlayData.HpSpot[i]=" + cPlayData.AttSPSpot[i] + "  cPlayData.HpSpot_yg[i] = " +
                                   cPlayData.AttSPSpot_yg[i]);
                    Debug.LogError("cPlayData.HpSpot[i]=" + cPlayData.AttRGSpot[i] + "  cPlayData.HpSpot_yg[i] = " +
                                   cPlayData.AttRGSpot_yg[i]);
                    Debug.LogError("外挂处理 = 21"); 
                    GameManager.Instance.FreezeAC(c封号延迟);
                }

                // The config rates in DataConfig also have shadows, checked the same way against a
                // tolerance of 5.
                if (Mathf.Abs((float) (DataConfig.TrUpHpAddNum[i] - DataConfig.TrUpHpAddNum_yg[i] + 999)) > 5 ||
                    Mathf.Abs((float) (DataConfig.TrUpAtkAddNum[i] - DataConfig.TrUpAtkAddNum_yg[i] + 999)) > 5 ||
                    Mathf.Abs((float) (DataConfig.TrUpAtkSPAddNum[i] - DataConfig.TrUpAtkSPAddNum_yg[i] + 999)) > 5 ||
                    Mathf.Abs((float) (DataConfig.TrUpAtkRGAddNum[i] - DataConfig.TrUpAtkRGAddNum_yg[i] + 999)) > 5)
                {
                    Debug.LogError("cPlayData.TrUpHpAddNum[i]=" + DataConfig.TrUpHpAddNum[i] +
                                   "  cPlayData.TrUpHpAddNum_yg[i] = " + DataConfig.TrUpHpAddNum_yg[i]);
                    Debug.LogError("cPlayData.TrUpAtkAddNum[i]=" + DataConfig.TrUpAtkAddNum[i] +
                                   "  cPlayData.TrUpAtkAddNum_yg[i] = " + DataConfig.TrUpAtkAddNum_yg[i]);
                    Debug.LogError("cPlayData.TrUpAtkSPAddNum[i]=" + DataConfig.TrUpAtkSPAddNum[i] +
                                   "  cPlayData.TrUpAtkSPAddNum_yg[i] = " + DataConfig.TrUpAtkSPAddNum_yg[i]);
                    Debug.LogError("cPlayData.TrUpAtkRGAddNum[i]=" + DataConfig.TrUpAtkRGAddNum[i] +
                                   "  cPlayData.TrUpAtkRGAddNum_yg[i] = " + DataConfig.TrUpAtkRGAddNum_yg[i]);
                    Debug.LogError("外挂处理 = 22"); 
                    GameManager.Instance.FreezeAC(c封号延迟);
                }

                // Talent values use a tighter tolerance of 1, as do PH and PH1 below.
                if (Mathf.Abs((float) (cPlayData.ZzTrList[i].Hp - cPlayData.ZzTrList_yg[i].Hp + 999)) > 1 ||
                    Mathf.Abs((float) (cPlayData.ZzTrList[i].Atk - cPlayData.ZzTrList_yg[i].Atk + 999)) > 1 ||
                    Mathf.Abs((float) (cPlayData.ZzTrList[i].AtkSP - cPlayData.ZzTrList_yg[i].AtkSP + 999)) > 1 ||
                    Mathf.Abs((float) (cPlayData.ZzTrList[i].AtkRG - cPlayData.ZzTrList_yg[i].AtkRG + 999)) > 1)
                {
                    Debug.LogError("外挂处理 = 24"); 
                    GameManager.Instance.FreezeAC(c封号延迟);
                }


                if (Mathf.Abs((float) (cPlayData.PH[i] - cPlayData.PH_yg[i] + 999)) > 1) //发展潜能
                {
                    Debug.LogError("外挂处理 = 25"); 
                    GameManager.Instance.FreezeAC(c封号延迟);
                }

                if (Mathf.Abs((float) (cPlayData.PH1[i] - cPlayData.PH1_yg[i] + 999)) > 1) //发展潜能
                {
                    Debug.LogError("外挂处理 = 25_1"); 
                    GameManager.Instance.FreezeAC(c封号延迟);
                }

                //暂存---玩家数据加持
                float ls_b1 = cPlayData.PH[i] * cPlayData.PH1[i];
                
                // When AtkRGMax and HpMax are both exactly 1.5, attack-speed and range points are
                // tripled. The same condition marks class 1 in Get升级需要的金币.
                int ls_beiA = 1;
                int ls_beiB = 1;
                if (cPlayData.ZzTrList[i].AtkRGMax == 1.5f && cPlayData.ZzTrList[i].HpMax == 1.5f)
                {
                    ls_beiA = 3;
                    ls_beiB = 3;
                }
                // Base HP is (HP points + sum of all leader points + 5) × HP rate × Hp talent × PH
                // × PH1, plus 1. With 10 points, no leader points, a rate of 20 and multipliers of
                // 1, that is 15 × 20 + 1 = 301.
                returnData.DataTrHpMax[i] = ((cPlayData.HpSpot[i] + DF.Spot_领袖.Sum() + 5) *
                                          DataConfig.TrUpHpAddNum[i] * cPlayData.ZzTrList[i].Hp * ls_b1) + 1;
                // Base attack uses the same form without the +1.
                returnData.DataTrAtt[i] =
                    (cPlayData.AttSpot[i] + DF.Spot_领袖.Sum() + 5) * DataConfig.TrUpAtkAddNum[i] *
                    cPlayData.ZzTrList[i].Atk * ls_b1;
                // Attack speed adds 11 free points before the tripling, and the result passes
                // through Utils.加点膨胀 before the rate and multipliers apply.
                returnData.DataTrAttSP[i] =
                    (Utils.加点膨胀((cPlayData.AttSPSpot[i]+11) * ls_beiA + DF.Spot_领袖.Sum())) * DataConfig.TrUpAtkSPAddNum[i] *
                    cPlayData.ZzTrList[i].AtkSP * ls_b1;
                //范围优化
                returnData.DataTrAttRG[i] = RGAddNum(i, Utils.加点膨胀((cPlayData.AttRGSpot[i] * ls_beiB) + DF.Spot_领袖.Sum())) *
                                            cPlayData.ZzTrList[i].AtkRG * ls_b1 +
                                            3.2544999122619629f;
                //绘国塔的范围补偿
				if (i == 2)
                {
                    // Range is RGAddNum of the expanded points × talent × PH × PH1 plus a fixed
                    // 3.2545, and tower 2 receives a further 3.012.
                    returnData.DataTrAttRG[i] += 3.012f;
                }		


                //当前面板增加“随机偏差值”
                returnData.HpMax_ygPwNum[i] = Utils.GetR(0, 999);
                // Offsets from Utils.GetR(0, 999) are stored per stat and added to the _yg copies
                // at the end; AddHpCur checks the HP one.
                returnData.Att_ygPwNum[i] = Utils.GetR(0, 999);
                returnData.AttSP_ygPwNum[i] = Utils.GetR(0, 999);
                returnData.AttRG_ygPwNum[i] = Utils.GetR(0, 999);

                // The DF.某塔… multipliers scale the four base stats before the flat bonuses below,
                // so those flat bonuses are not scaled.
                returnData.DataTrHpMax[i] *= DF.某塔血量修改[i];
                returnData.DataTrAtt[i] *= DF.某塔攻击修改[i];
                returnData.DataTrAttSP[i] *= DF.某塔攻速修改[i];
                returnData.DataTrAttRG[i] *= DF.某塔范围修改[i];
                
                
                // All four skill sets are required. With fewer, the method returns during tower 0,
                // right after its base stats. The other towers, every skill bonus and all _yg
                // fields then stay at their defaults.
                if (cPlayData.skills.Count < 4)
                {
                    Debug.Log("异常~~~i= " + i);
                    return returnData;
                }
                else if (cPlayData.PH[i] == 0.8f)
                {
                    // PH is matched by exact float equality to 0.8, 0.9, 1.0, 1.1 or 1.2, and any
                    // other value adds nothing. Integer halves such as 44 / 2 give whole numbers,
                    // so at PH 1.0 HP gains 222 and attack 22.
                    returnData.DataTrHpMax[i] += 1;
                    returnData.DataTrAtt[i] += 1;
                }
                else if (cPlayData.PH[i] == 0.9f)
                {
                    returnData.DataTrHpMax[i] += 222 / 2.0f;
                    returnData.DataTrAtt[i] += 22 / 2;
                    returnData.DataTrAttSP[i] += 0.1 / 2.0f;
                    returnData.DataTrAttRG[i] += 0.2 / 2.0f;
                }
                else if (cPlayData.PH[i] == 1.0f)
                {
                    returnData.DataTrHpMax[i] += 444 / 2.0f;
                    returnData.DataTrAtt[i] += 44 / 2;
                    returnData.DataTrAttSP[i] += 0.2 / 2.0f;
                    returnData.DataTrAttRG[i] += 0.4 / 2.0f;
                }
                else if (cPlayData.PH[i] == 1.1f)
                {
                    returnData.DataTrHpMax[i] += 666 / 2.0f;
                    returnData.DataTrAtt[i] += 66 / 2;
                    returnData.DataTrAttSP[i] += 0.4 / 2.0f;
                    returnData.DataTrAttRG[i] += 0.6 / 2.0f;
                }
                else if (cPlayData.PH[i] == 1.2f)
                {
                    returnData.DataTrHpMax[i] += 1110 / 2.0f;
                    returnData.DataTrAtt[i] += 110 / 2;
                    returnData.DataTrAttSP[i] += 0.6 / 2.0f;
                    returnData.DataTrAttRG[i] += 0.8 / 2.0f;
                }


                //潜力属性的随机加持
                if (cPlayData.PH1[i] <= 1.0f)
                {
                    // PH1 of 1 or less adds 1 to HP and attack. Above 1, every stat grows with the
                    // excess: PH1 1.2 adds 222.2 HP, 222.2 attack, 0.1 speed and 0.14 range.
                    returnData.DataTrHpMax[i] += 1;
                    returnData.DataTrAtt[i] += 1;
                }
                else
                {
                    returnData.DataTrHpMax[i] += ((cPlayData.PH1[i] - 1) * 1111);
                    returnData.DataTrAtt[i] += ((cPlayData.PH1[i] - 1) * 1111);
                    returnData.DataTrAttSP[i] += ((cPlayData.PH1[i] - 1) * 0.5f);
                    returnData.DataTrAttRG[i] += ((cPlayData.PH1[i] - 1) * 0.7f);
                }


                //!!!!!!!!!!!!!!!!!!!!!!!--------------做技能判定和加持相关数据--------------！－－－－－！！！！！！！

                returnData.Sklist[i].Clear();
                // The tower's skill list is copied into Sklist, and every skill check below reads
                // it.
                for (int k = 0; k < cPlayData.skills[i].skills.Count; k++)
                {
                    returnData.Sklist[i].Add(cPlayData.skills[i].skills[k]);
                }

                List<int> sklist = returnData.Sklist[i];

                // Level 105 or more calls FreezeAC, but the tower's stats are still completed.
                if (cPlayData.Lever[i] >= 105)
                {
                    
                    Debug.LogError("外挂处理 = 8"); 
                    GameManager.Instance.FreezeAC(c封号延迟);
                }

                //10031数据计算器函数
                if (Utils.YFHaveSkId(10031, sklist))
                {
                    float[] valus1 = new float[] {10, 30, 80};
                    //i层之上每级提升血量的数值
                    float[] valus2 = new float[] {2, 3, 4};


                    // Each 10031-family copy adds the larger of a floor and level × rate to HP: 80
                    // and 4 for tier 3, 30 and 3 for tier 2, 10 and 2 for tier 1. At level 25 a
                    // tier-3 copy adds 100; at level 15 it adds the floor, 80.
                    if (cPlayData.Lever[i] * valus2[2] <= valus1[2])
                    {
                        returnData.DataTrHpMax[i] += (valus1[2] * Utils.YFHaveSk_Sum(10033, sklist));
                    }
                    else
                    {
                        returnData.DataTrHpMax[i] +=
                            cPlayData.Lever[i] * valus2[2] * Utils.YFHaveSk_Sum(10033, sklist);
                    }

                    if (cPlayData.Lever[i] * valus2[1] <= valus1[1])
                    {
                        returnData.DataTrHpMax[i] += (valus1[1] * Utils.YFHaveSk_Sum(10032, sklist));
                    }
                    else
                    {
                        returnData.DataTrHpMax[i] +=
                            cPlayData.Lever[i] * valus2[1] * Utils.YFHaveSk_Sum(10032, sklist);
                    }

                    if (cPlayData.Lever[i] * valus2[0] <= valus1[0])
                    {
                        returnData.DataTrHpMax[i] += (valus1[0] * Utils.YFHaveSk_Sum(10031, sklist));
                    }
                    else
                    {
                        returnData.DataTrHpMax[i] +=
                            cPlayData.Lever[i] * valus2[0] * Utils.YFHaveSk_Sum(10031, sklist);
                    }


                    // Ceiling check on the coefficient arrays above; if any entry reaches its
                    // ceiling, FreezeAC is called.
                    if (valus1[0] >= 11f || valus1[1] >= 32f || valus1[2] >= 82f ||
                        valus2[0] >= 3 || valus2[1] >= 4 || valus2[2] >= 5)
                    {
                        Debug.LogError("外挂处理 = 技能模块002");
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }


                //10131数据计算器函数
                if (Utils.YFHaveSkId(10131, sklist))
                {
                    // Attack counterpart of the 10031 block, with the same floors and per-level
                    // rates.
                    float[] valus1 = new float[] {10, 30, 80};
                    //i层之上每级提升攻击的数值
                    float[] valus2 = new float[] {2, 3, 4};
                    if (cPlayData.Lever[i] * valus2[2] <= valus1[2])
                    {
                        returnData.DataTrAtt[i] += (valus1[2] * Utils.YFHaveSk_Sum(10133, sklist));
                    }
                    else
                    {
                        returnData.DataTrAtt[i] +=
                            cPlayData.Lever[i] * valus2[2] * Utils.YFHaveSk_Sum(10133, sklist);
                    }

                    if (cPlayData.Lever[i] * valus2[1] <= valus1[1])
                    {
                        returnData.DataTrAtt[i] += (valus1[1] * Utils.YFHaveSk_Sum(10132, sklist));
                    }
                    else
                    {
                        returnData.DataTrAtt[i] +=
                            cPlayData.Lever[i] * valus2[1] * Utils.YFHaveSk_Sum(10132, sklist);
                    }

                    if (cPlayData.Lever[i] * valus2[0] <= valus1[0])
                    {
                        returnData.DataTrAtt[i] += (valus1[0] * Utils.YFHaveSk_Sum(10131, sklist));
                    }
                    else
                    {
                        returnData.DataTrAtt[i] +=
                            cPlayData.Lever[i] * valus2[0] * Utils.YFHaveSk_Sum(10131, sklist);
                    }

                    if (valus1[0] >= 11f || valus1[1] >= 32f || valus1[2] >= 82f ||
                        valus2[0] >= 3 || valus2[1] >= 4 || valus2[2] >= 5)
                    {
                        Debug.LogError("外挂处理 = 技能模块004");
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }


                //10171数据计算器函数
                if (Utils.YFHaveSkId(10171, sklist))
                {
                    float[] valus1 = new float[] {0.3f, 0.4f, 0.5f};
                    //i层之上每级提升逻辑数值
                    float[] valus2 = new float[] {0.003f, 0.007f, 0.01f};
                    // Attack speed from 10171 uses floors 0.5, 0.4 and 0.3 for tiers 3, 2 and 1
                    // and rates of 0.01, 0.007 and 0.003 per level, so each floor holds up to
                    // level 50, 57 and 100.
                    if (cPlayData.Lever[i] * 0.01 <= 0.5f)
                    {
                        returnData.DataTrAttSP[i] += (valus1[2] * Utils.YFHaveSk_Sum(10173, sklist));
                    }
                    else
                    {
                        returnData.DataTrAttSP[i] +=
                            (float) (cPlayData.Lever[i] * valus2[2] * Utils.YFHaveSk_Sum(10173, sklist));
                    }

                    if (cPlayData.Lever[i] * 0.007 <= 0.4f)
                    {
                        returnData.DataTrAttSP[i] += (valus1[1] * Utils.YFHaveSk_Sum(10172, sklist));
                    }
                    else
                    {
                        returnData.DataTrAttSP[i] +=
                            (float) (cPlayData.Lever[i] * valus2[1] * Utils.YFHaveSk_Sum(10172, sklist));
                    }

                    if (cPlayData.Lever[i] * 0.003 <= 0.3f)
                    {
                        returnData.DataTrAttSP[i] += (valus1[0] * Utils.YFHaveSk_Sum(10171, sklist));
                    }
                    else
                    {
                        returnData.DataTrAttSP[i] +=
                            (float) (cPlayData.Lever[i] * valus2[0] * Utils.YFHaveSk_Sum(10171, sklist));
                    }

                    if (valus1[0] >= 0.34211f || valus1[1] >= 0.4371f || valus1[2] >= 0.54211f ||
                        valus2[0] >= 0.005f || valus2[1] >= 0.008f || valus2[2] >= 0.0133f)
                    {
                        Debug.LogError("外挂处理 = 技能模块007");
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }

                //10091数据计算器函数    //旧范围加成
                if (Utils.YFHaveSkId(10091, sklist))
                {
                    // Flat range per level is 0.03, 0.02 and 0.01 per copy of tiers 3, 2 and 1,
                    // with no floor; at level 20 one tier-3 copy adds 0.6.
                    float[] valus1 = new float[] {0.01f, 0.02f, 0.03f};
                    returnData.DataTrAttRG[i] +=
                        cPlayData.Lever[i] * valus1[2] * Utils.YFHaveSk_Sum(10093, sklist);
                    returnData.DataTrAttRG[i] +=
                        cPlayData.Lever[i] * valus1[1] * Utils.YFHaveSk_Sum(10092, sklist);
                    returnData.DataTrAttRG[i] += cPlayData.Lever[i] * valus1[0] * Utils.YFHaveSk_Sum(10091, sklist);
                    
                    if (valus1[0] >= 0.011f || valus1[1] >= 0.0221f || valus1[2] >= 0.03101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块009"); 
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }

                //10071数据计算器函数      //旧范围加成
                if (Utils.YFHaveSkId(10071, sklist))
                {
                    // Percentage range bonus, applied from tier 3 down, where each step multiplies
                    // the running range by 1 + coefficient × copies. Range 4 with one tier-3 and
                    // one tier-1 copy becomes 5, then 5.5. It runs after 10091, so that flat bonus
                    // is scaled too.
                    float[] valus1 = new float[] {0.1f, 0.15f, 0.25f};
                    returnData.DataTrAttRG[i] +=
                        returnData.DataTrAttRG[i] * valus1[2] * Utils.YFHaveSk_Sum(10073, sklist);
                    returnData.DataTrAttRG[i] +=
                        returnData.DataTrAttRG[i] * valus1[1] * Utils.YFHaveSk_Sum(10072, sklist);
                    returnData.DataTrAttRG[i] +=
                        returnData.DataTrAttRG[i] * valus1[0] * Utils.YFHaveSk_Sum(10071, sklist);
                    
                    if (valus1[0] >= 0.111f || valus1[1] >= 0.1601f || valus1[2] >= 0.2801f)
                    {
                        Debug.LogError("外挂处理 = 技能模块008"); 
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }

                //10011数据计算器函数
                if (Utils.YFHaveSkId(10011, sklist))
                {
                    // HP compounds by 45%, 30% and 25% per copy of tiers 3, 2 and 1. It runs after
                    // the flat 10031 HP, so that HP is included.
                    float[] valus1 = new float[] {0.25f, 0.3f, 0.45f};

                    returnData.DataTrHpMax[i] +=
                        (returnData.DataTrHpMax[i] * valus1[2] + 0) * Utils.YFHaveSk_Sum(10013, sklist);
                    returnData.DataTrHpMax[i] +=
                        (returnData.DataTrHpMax[i] * valus1[1] + 0) * Utils.YFHaveSk_Sum(10012, sklist);
                    returnData.DataTrHpMax[i] +=
                        (returnData.DataTrHpMax[i] * valus1[0] + 0) * Utils.YFHaveSk_Sum(10011, sklist);
                    
                    
                    if (valus1[0] >= 0.3101f || valus1[1] >= 0.3301f || valus1[2] >= 0.5101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块001"); 
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }

                //10211数据计算器函数
                if (Utils.YFHaveSkId(10211, sklist))
                {
                    // Attack gains 13%, 8% or 5% of max HP per copy. It reads HP after 10011 and
                    // must stay after it; 10111 below then scales the result.
                    float[] valus1 = new float[] {0.05f, 0.08f, 0.13f};
                    returnData.DataTrAtt[i] += returnData.DataTrHpMax[i] * valus1[2] *
                                               Utils.YFHaveSk_Sum(10213, sklist);
                    returnData.DataTrAtt[i] += returnData.DataTrHpMax[i] * valus1[1] *
                                               Utils.YFHaveSk_Sum(10212, sklist);
                    returnData.DataTrAtt[i] +=
                        returnData.DataTrHpMax[i] * valus1[0] * Utils.YFHaveSk_Sum(10211, sklist);
                    if (valus1[0] >= 0.061f || valus1[1] >= 0.0821f || valus1[2] >= 0.13301f)
                    {
                        Debug.LogError("外挂处理 = 技能模块011"); 
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }

                //10111数据计算器函数
                if (Utils.YFHaveSkId(10111, sklist))
                {
                    // Attack compounds by 70%, 50% and 35% per copy, including the HP-derived
                    // attack from 10211.
                    float[] valus1 = new float[] {0.35f, 0.5f, 0.7f};

                    returnData.DataTrAtt[i] += (returnData.DataTrAtt[i] * valus1[2] + 0) *
                                               Utils.YFHaveSk_Sum(10113, sklist);
                    returnData.DataTrAtt[i] += (returnData.DataTrAtt[i] * valus1[1] + 0) *
                                               Utils.YFHaveSk_Sum(10112, sklist);
                    returnData.DataTrAtt[i] += (returnData.DataTrAtt[i] * valus1[0] + 0) *
                                               Utils.YFHaveSk_Sum(10111, sklist);
                    if (valus1[0] >= 0.371f || valus1[1] >= 0.5301f || valus1[2] >= 0.7101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块003"); 
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }

                //10151数据计算器函数
                if (Utils.YFHaveSkId(10151, sklist))
                {
                    // Attack speed compounds by 45%, 30% and 15% per copy, on top of the flat
                    // 10171 speed.
                    float[] valus1 = new float[] {0.15f, 0.3f, 0.45f};
                    returnData.DataTrAttSP[i] += (returnData.DataTrAttSP[i] * valus1[2]) *
                                                 (float) Utils.YFHaveSk_Sum(10153, sklist);
                    returnData.DataTrAttSP[i] += (returnData.DataTrAttSP[i] * valus1[1]) *
                                                 (float) Utils.YFHaveSk_Sum(10152, sklist);
                    returnData.DataTrAttSP[i] +=
                        (returnData.DataTrAttSP[i] * valus1[0]) * (float) Utils.YFHaveSk_Sum(10151, sklist);
                    if (valus1[0] >= 0.171f || valus1[1] >= 0.3301f || valus1[2] >= 0.5101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块006"); 
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }

                //10191数据计算器函数
                if (Utils.YFHaveSkId(10191, sklist))
                {
                    float[] valus1 = new float[] {0.2f, 0.6f, 0.8f};
                    float[] valus2 = new float[] {1.3f, 1.7f, 2.2f};
                    // Trades attack for HP: attack is multiplied by 0.8, 0.6 or 0.2 per copy of
                    // tiers 3, 2 and 1, so one tier-1 copy leaves 20%. HP is then multiplied by
                    // the factor Utils.某技能每个等级_加持属性类型_系数之合 builds from 1.3, 1.7 and 2.2.
                    returnData.DataTrAtt[i] *= (float) Mathf.Pow(valus1[2], (float) Utils.YFHaveSk_Sum(10193, sklist));
                    returnData.DataTrAtt[i] *= (float) Mathf.Pow(valus1[1], (float) Utils.YFHaveSk_Sum(10192, sklist));
                    returnData.DataTrAtt[i] *= (float) Mathf.Pow(valus1[0], (float) Utils.YFHaveSk_Sum(10191, sklist));

                    float ls_bl = Utils.某技能每个等级_加持属性类型_系数之合(10191, sklist, new float[]
                    {
                        valus2[0], valus2[1], valus2[2],
                    });


                    // HP changes only after 10211 has already taken attack from it, so this
                    // increase does not feed back into attack.
                    returnData.DataTrHpMax[i] *= ls_bl;

                    if (valus1[0] >= 0.21f || valus1[1] >= 0.6221f || valus1[2] >= 0.83101f
                        || valus2[0] >= 1.41f || valus2[1] >= 1.9221f || valus2[2] >= 2.83101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块010"); 
                        GameManager.Instance.FreezeAC(c封号延迟);
                    }
                }

                //处理宏极技能的特殊BUG
                {
                    // Ids found for the 14001, 16021 and 17181 families are added if they are 100
                    // or more. They go into one HjSkList shared by all four towers, which
                    // GetBlBy淤泥 and AddDataTrDeathEnemy read.
                    int ls2 = Utils.GetSkId(14001, sklist);
                    if (ls2 >= 100)
                        returnData.HjSkList.Add(ls2);

                    ls2 = Utils.GetSkId(16021, sklist);
                    if (ls2 >= 100)
                        returnData.HjSkList.Add(ls2);

                    ls2 = Utils.GetSkId(17181, sklist);
                    if (ls2 >= 100)
                        returnData.HjSkList.Add(ls2);
                }


                {
                    // 15001 sets the scene tower's self-heal level through Set自愈阀, and towers
                    // without it get 0. Building stats therefore also changes scene towers
                    // whenever ScrTrM.Ins exists.
                    int ls2 = Utils.GetSkId(15001, sklist);
                    if (ls2 >= 100)
                    {
                        int ls_cr = Utils.GetSkLv(15001, sklist);
                        if (ScrTrM.Ins != null)
                        {
                            ScrTrM.Ins.Tr_z[i].Set自愈阀(ls_cr);
                        }
                    }
                    else
                    {
                        if (ScrTrM.Ins != null)
                        {
                            ScrTrM.Ins.Tr_z[i].Set自愈阀(0);
                        }
                    }
                }


                // Attack speed of 8 or more boosts attack to (attack + 500) × (1 + (speed − 8)/8).
                // Speed 12 gives ×1.5, so 1000 becomes 2250; at exactly 8 only the 500 is added.
                // It runs last so it sees every skill bonus.
                if (returnData.DataTrAttSP[i] >= 8)
                {
                    double ls_a = 1 + (returnData.DataTrAttSP[i] - 8) / 8;
                    returnData.DataTrAtt[i] = (returnData.DataTrAtt[i] + 500) * ls_a;
                }
                
                //设置属性差值用来外挂检测
                returnData.DataTrHpMax_yg[i] = returnData.DataTrHpMax[i] + returnData.HpMax_ygPwNum[i];
                // The shadow copies are the final stats plus the random offsets. AddHpCur
                // subtracts the HP offset to compare DataTrHpMax_yg with DataTrHpMax.
                returnData.DataTrAtt_yg[i] = returnData.DataTrAtt[i] + returnData.Att_ygPwNum[i];
                returnData.DataTrAttSP_yg[i] = returnData.DataTrAttSP[i] + returnData.AttSP_ygPwNum[i];
                returnData.DataTrAttRG_yg[i] = returnData.DataTrAttRG[i] + returnData.AttRG_ygPwNum[i];
            }

            return returnData;
        }


        //简化xhq版用户 数据
        public static DefaultPlayerDataXhq LoadingPDtXhq_ByTCP(PlayerDataXhq cPlayData, int cTrType)
        {
            // Single-tower stat build for XHQ from PlayerDataXhq, with cTrType choosing the config
            // rates and range curve. It follows LoadingPDtByTCP's pattern: shadow checks with a
            // fixed 10-second FreezeAC delay, base stats, skill bonuses and the speed boost. It
            // has its own coefficients and no leader points, PH1 or random shadow offsets.
            DefaultPlayerDataXhq returnData = new DefaultPlayerDataXhq();
            // Tower types outside 0 to 3 log an error and fall back to type 0.
            if (cTrType <= -1 || cTrType >= 4)
            {
                Debug.LogError("cTrType = " + cTrType);
                cTrType = 0;
            }

            // The loop runs exactly once, and i is not used inside it.
            for (int i = 0; i < 1; i++)
            {
                if (Mathf.Abs(cPlayData.HpSpot - cPlayData.HpSpot_yg + 999) > 5 ||
                    Mathf.Abs(cPlayData.AttSpot - cPlayData.AttSpot_yg + 999) > 5 ||
                    Mathf.Abs(cPlayData.AttSPSpot - cPlayData.AttSPSpot_yg + 999) > 5 ||
                    Mathf.Abs(cPlayData.AttRGSpot - cPlayData.AttRGSpot_yg + 999) > 5)
                {
                    Debug.LogError("cPlayData.HpSpot  =" + cPlayData.HpSpot + "  cPlayData.HpSpot_yg   = " +
                                   cPlayData.HpSpot_yg);
                    Debug.LogError("cPlayData.HpSpot  =" + cPlayData.AttSpot + "  cPlayData.HpSpot_yg   = " +
                                   cPlayData.AttSpot_yg);
                    Debug.LogError("cPlayData.HpSpot  =" + cPlayData.AttSPSpot + "  cPlayData.HpSpot_yg   = " +
                                   cPlayData.AttSPSpot_yg);
                    Debug.LogError("cPlayData.HpSpot  =" + cPlayData.AttRGSpot + "  cPlayData.HpSpot_yg   = " +
                                   cPlayData.AttRGSpot_yg);
                    Debug.LogError("外挂处理 = 21");
                    GameManager.Instance.FreezeAC(10f);
                }

                if (Mathf.Abs((float) (DataConfig.TrUpHpAddNum[cTrType] - DataConfig.TrUpHpAddNum_yg[cTrType] + 999)) > 5||
                    Mathf.Abs((float) (DataConfig.TrUpAtkAddNum[cTrType] - DataConfig.TrUpAtkAddNum_yg[cTrType] + 999)) > 5||
                    Mathf.Abs((float) (DataConfig.TrUpAtkSPAddNum[cTrType] - DataConfig.TrUpAtkSPAddNum_yg[cTrType] + 999)) > 5||
                    Mathf.Abs((float) (DataConfig.TrUpAtkRGAddNum[cTrType] - DataConfig.TrUpAtkRGAddNum_yg[cTrType] + 999)) > 5)
                {
                    Debug.LogError("cPlayData.TrUpHpAddNum  =" + DataConfig.TrUpHpAddNum[cTrType] +
                                   "  cPlayData.TrUpHpAddNum_yg   = " + DataConfig.TrUpHpAddNum_yg[cTrType]);
                    Debug.LogError("cPlayData.TrUpAtkAddNum  =" + DataConfig.TrUpAtkAddNum[cTrType] +
                                   "  cPlayData.TrUpAtkAddNum_yg   = " + DataConfig.TrUpAtkAddNum_yg[cTrType]);
                    Debug.LogError("cPlayData.TrUpAtkSPAddNum  =" + DataConfig.TrUpAtkSPAddNum[cTrType] +
                                   "  cPlayData.TrUpAtkSPAddNum_yg   = " + DataConfig.TrUpAtkSPAddNum_yg[cTrType]);
                    Debug.LogError("cPlayData.TrUpAtkRGAddNum  =" + DataConfig.TrUpAtkRGAddNum[cTrType] +
                                   "  cPlayData.TrUpAtkRGAddNum_yg   = " + DataConfig.TrUpAtkRGAddNum_yg[cTrType]);
                    Debug.LogError("外挂处理 = 22");
                    GameManager.Instance.FreezeAC(10f); 
                }

                if (Mathf.Abs((float) (cPlayData.ZzTr.Hp - cPlayData.ZzTr_yg.Hp + 999)) > 1 ||
                    Mathf.Abs((float) (cPlayData.ZzTr.Atk - cPlayData.ZzTr_yg.Atk + 999)) > 1 ||
                    Mathf.Abs((float) (cPlayData.ZzTr.AtkSP - cPlayData.ZzTr_yg.AtkSP + 999)) > 1 ||
                    Mathf.Abs((float) (cPlayData.ZzTr.AtkRG - cPlayData.ZzTr_yg.AtkRG + 999)) > 1)
                {
                    Debug.LogError("cPlayData.ZzTr.Hp  =" + cPlayData.ZzTr.Hp + "  cPlayData.ZzTr_yg.Hp  = " +
                                   cPlayData.ZzTr_yg.Hp);
                    Debug.LogError("cPlayData.ZzTr.Atk  =" + cPlayData.ZzTr.Atk + "  cPlayData.ZzTr_yg.Atk  = " +
                                   cPlayData.ZzTr_yg.Atk);
                    Debug.LogError("cPlayData.ZzTr.AtkSP  =" + cPlayData.ZzTr.AtkSP + "  cPlayData.ZzTr_yg.AtkSP  = " +
                                   cPlayData.ZzTr_yg.AtkSP);
                    Debug.LogError("cPlayData.ZzTr.AtkRG  =" + cPlayData.ZzTr.AtkRG + "  cPlayData.ZzTr_yg.AtkRG  = " +
                                   cPlayData.ZzTr_yg.AtkRG);
                    Debug.LogError("外挂处理 = 24");
                    GameManager.Instance.FreezeAC(10f);
                }

                if (Mathf.Abs((float) (cPlayData.PH - cPlayData.PH_yg + 999)) > 1) //发展潜能
                {
                    Debug.LogError("cPlayData.PH =" + cPlayData.PH + "  cPlayData.PH_yg  = " + cPlayData.PH_yg);
                    Debug.LogError("外挂处理 = 25");
                    GameManager.Instance.FreezeAC(10f);
                }

                //暂存---玩家数据加持
                float ls_b1 = cPlayData.PH;

                // HP uses DataConfig.XHQTrUpHpAddNum, while attack, speed and range use the shared
                // rates.
                returnData.DataTrHpMax = (float) ((cPlayData.HpSpot + 5) * DataConfig.XHQTrUpHpAddNum[cTrType] *
                                                cPlayData.ZzTr.Hp * ls_b1);
                returnData.DataTrAtt = (float) ((cPlayData.AttSpot + 5) * DataConfig.TrUpAtkAddNum[cTrType] *
                                              cPlayData.ZzTr.Atk * ls_b1);
                returnData.DataTrAttSP = (float) ((cPlayData.AttSPSpot + 5) * DataConfig.TrUpAtkSPAddNum[cTrType] *
                                          cPlayData.ZzTr.AtkSP * ls_b1);
                // Range points get +1 before RGAddNum, and the fixed base here is 3.0244.
                returnData.DataTrAttRG = //范围优化
                    (float) (RGAddNum(cTrType, cPlayData.AttRGSpot + 1) * cPlayData.ZzTr.AtkRG * ls_b1 +
                     3.0243999958038330f);
                // Talent maxima add 600 HP, 100 attack and 0.33 speed and range per unit. The int
                // casts truncate HP and attack to whole numbers at this point.
                returnData.DataTrHpMax = (int) (returnData.DataTrHpMax + 600f * cPlayData.ZzTr.HpMax);
                returnData.DataTrAtt = (int) (returnData.DataTrAtt + 100f * cPlayData.ZzTr.AtkMax);
                returnData.DataTrAttSP = (float) (returnData.DataTrAttSP + 0.33f * cPlayData.ZzTr.AtkSPMax);
                returnData.DataTrAttRG = (float) (returnData.DataTrAttRG + 0.33f * cPlayData.ZzTr.AtkRGMax);

                //!!!!!!!!!!!!!!!!!!!!!!!--------------做技能判定和加持相关数据--------------！－－－－－！！！！！！！

                returnData.Sklist.Clear();
                // Unlike the four-tower build, skills is read as one flat list.
                for (int k = 0; k < cPlayData.skills.Count; k++)
                {
                    returnData.Sklist.Add(cPlayData.skills[k]);
                }

                List<int> sklist = returnData.Sklist;

                //10031数据计算器函数
                if (Utils.YFHaveSkId(10031, sklist))
                {
                    float[] valus1 = new float[] {100, 300, 800 };
                    //i层之上每级提升血量的数值
                    float[] valus2 = new float[] {40, 60, 120};


                    // Floors of 800, 300 and 100 hold up to level 10, 5 and 2 for tiers 3, 2 and
                    // 1. Past those levels a copy adds level × 120, 60 or 40. Tier 3 tests with 80
                    // per level but pays 120, so it jumps from 800 at level 10 to 1320 at level
                    // 11.
                    if (cPlayData.Lever  * 80 <= 800)
                    {
                        returnData.DataTrHpMax += (valus1[2] * Utils.YFHaveSk_Sum(10033, sklist));
                    }
                    else
                    {
                        returnData.DataTrHpMax +=
                            cPlayData.Lever * valus2[2] * Utils.YFHaveSk_Sum(10033, sklist);
                    }

                    if (cPlayData.Lever  * 60 <= 300)
                    {
                        returnData.DataTrHpMax += (valus1[1] * Utils.YFHaveSk_Sum(10032, sklist));
                    }
                    else
                    {
                        returnData.DataTrHpMax +=
                            cPlayData.Lever * valus2[1] * Utils.YFHaveSk_Sum(10032, sklist);
                    }

                    if (cPlayData.Lever  * 40 <= 100)
                    {
                        returnData.DataTrHpMax += (valus1[0] * Utils.YFHaveSk_Sum(10031, sklist));
                    }
                    else
                    {
                        returnData.DataTrHpMax +=
                            cPlayData.Lever * valus2[0] * Utils.YFHaveSk_Sum(10031, sklist);
                    }


                    // Ceiling check on the XHQ coefficient arrays, as in the four-tower build.
                    if (valus1[0] >= 101 + 3f || valus1[1] >= 301 + 8f || valus1[2] >= 901 + 10f ||
                        valus2[0] >= 41 + 3 || valus2[1] >= 61 + 8 || valus2[2] >= 121 + 10)
                    {
                        Debug.LogError("外挂处理 = 技能模块002_xhq");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }

                //10011数据计算器函数
                if (Utils.YFHaveSkId(10011, sklist))
                {
                    float[] valus1 = new float[] {0.25f, 0.3f, 0.45f};

                    returnData.DataTrHpMax +=
                        (float) ((returnData.DataTrHpMax * valus1[2] + 0) * Utils.YFHaveSk_Sum(10013, sklist));
                    returnData.DataTrHpMax +=
                        (float) ((returnData.DataTrHpMax * valus1[1] + 0) * Utils.YFHaveSk_Sum(10012, sklist));
                    returnData.DataTrHpMax +=
                        (float) ((returnData.DataTrHpMax * valus1[0] + 0) * Utils.YFHaveSk_Sum(10011, sklist));

                    if (valus1[0] >= 0.3101f || valus1[1] >= 0.3301f || valus1[2] >= 0.5101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块001_xhq");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }

                // The level check sits after the HP bonuses; it only calls FreezeAC and does not
                // change the stats.
                if (cPlayData.Lever >= 105)
                {
                    
                    Debug.LogError("外挂处理 = 3"); 
                    GameManager.Instance.FreezeAC(10f); 
                }

                if (Utils.YFHaveSkId(11101, sklist))
                {
                    // 11101 cuts HP steeply, × 0.01, 0.21 or 0.51 per copy of tiers 3, 2 and 1, so
                    // one tier-3 copy leaves 1%.
                    returnData.DataTrHpMax *=
                        Mathf.Pow(0.01f, Utils.YFHaveSk_Sum(11103, sklist));
                    returnData.DataTrHpMax *=
                        Mathf.Pow(0.21f, Utils.YFHaveSk_Sum(11102, sklist));
                    returnData.DataTrHpMax *=
                        Mathf.Pow(0.51f, Utils.YFHaveSk_Sum(11101, sklist));
                }


                //10131数据计算器函数
                if (Utils.YFHaveSkId(10131, sklist))
                {
                    float[] valus1 = new float[] {100, 300, 800};
                    //i层之上每级提升攻击的数值
                    float[] valus2 = new float[] {40, 60, 80};
                    // Attack floors of 800, 300 and 100 hold up to level 10, 5 and 2, then each
                    // copy adds level × 80, 60 or 40. Test and payout rates match, so there is no
                    // jump.
                    if (cPlayData.Lever  * 80 <= 800)
                    {
                        returnData.DataTrAtt += (valus1[2] * Utils.YFHaveSk_Sum(10133, sklist));
                    }
                    else
                    {
                        returnData.DataTrAtt +=
                            cPlayData.Lever  * valus2[2] * Utils.YFHaveSk_Sum(10133, sklist);
                    }

                    if (cPlayData.Lever  * 60 <= 300)
                    {
                        returnData.DataTrAtt += (valus1[1] * Utils.YFHaveSk_Sum(10132, sklist));
                    }
                    else
                    {
                        returnData.DataTrAtt +=
                            cPlayData.Lever  * valus2[1] * Utils.YFHaveSk_Sum(10132, sklist);
                    }

                    if (cPlayData.Lever * 40 <= 100)
                    {
                        returnData.DataTrAtt += (valus1[0] * Utils.YFHaveSk_Sum(10131, sklist));
                    }
                    else
                    {
                        returnData.DataTrAtt +=
                            cPlayData.Lever  * valus2[0] * Utils.YFHaveSk_Sum(10131, sklist);
                    }

                    if (valus1[0] >= 104f || valus1[1] >= 309f || valus1[2] >= 911f ||
                        valus2[0] >= 44f || valus2[1] >= 69f || valus2[2] >= 91f)
                    {
                        Debug.LogError("外挂处理 = 技能模块004_xhq");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }

                //10171数据计算器函数
                if (Utils.YFHaveSkId(10171, sklist))
                {
                    // Same attack-speed floors and per-level rates as the four-tower build.
                    float[] valus1 = new float[] {0.3f, 0.4f, 0.5f};
                    //i层之上每级提升逻辑数值
                    float[] valus2 = new float[] {0.003f, 0.007f, 0.01f};
                    if (cPlayData.Lever  * 0.01 <= 0.5f)
                    {
                        returnData.DataTrAttSP += (valus1[2] * Utils.YFHaveSk_Sum(10173, sklist));
                    }
                    else
                    {
                        returnData.DataTrAttSP +=
                            (float) (cPlayData.Lever  * valus2[2] * Utils.YFHaveSk_Sum(10173, sklist));
                    }

                    if (cPlayData.Lever  * 0.007 <= 0.4f)
                    {
                        returnData.DataTrAttSP += (valus1[1] * Utils.YFHaveSk_Sum(10172, sklist));
                    }
                    else
                    {
                        returnData.DataTrAttSP +=
                            (float) (cPlayData.Lever  * valus2[1] * Utils.YFHaveSk_Sum(10172, sklist));
                    }

                    if (cPlayData.Lever  * 0.003 <= 0.3f)
                    {
                        returnData.DataTrAttSP += (valus1[0] * Utils.YFHaveSk_Sum(10171, sklist));
                    }
                    else
                    {
                        returnData.DataTrAttSP +=
                            (float) (cPlayData.Lever  * valus2[0] * Utils.YFHaveSk_Sum(10171, sklist));
                    }

                    if (valus1[0] >= 0.34211f || valus1[1] >= 0.4371f || valus1[2] >= 0.54211f ||
                        valus2[0] >= 0.005f || valus2[1] >= 0.008f || valus2[2] >= 0.0133f)
                    {
                        Debug.LogError("外挂处理 = 技能模块007_xhq");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }

                //10151数据计算器函数
                if (Utils.YFHaveSkId(10151, sklist))
                {
                    // Same attack-speed compounding as the four-tower build.
                    float[] valus1 = new float[] {0.15f, 0.3f, 0.45f};
                    returnData.DataTrAttSP += (returnData.DataTrAttSP * valus1[2]) *
                                              (float) Utils.YFHaveSk_Sum(10153, sklist);
                    returnData.DataTrAttSP += (returnData.DataTrAttSP * valus1[1]) *
                                              (float) Utils.YFHaveSk_Sum(10152, sklist);
                    returnData.DataTrAttSP +=
                        (returnData.DataTrAttSP * valus1[0]) * (float) Utils.YFHaveSk_Sum(10151, sklist);
                    if (valus1[0] >= 0.171f || valus1[1] >= 0.3301f || valus1[2] >= 0.5101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块006_xhq");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }
                
                //10091数据计算器函数
                if (Utils.YFHaveSkId(10091, sklist))
                {
                    // Flat range per level is 0.06, 0.03 and 0.01 per copy of tiers 3, 2 and 1,
                    // higher than the four-tower values.
                    float[] valus1 = new float[] {0.01f, 0.03f, 0.06f};
                    returnData.DataTrAttRG += (float) (cPlayData.Lever * valus1[2] *
                                                     Utils.YFHaveSk_Sum(10093, sklist));
                    returnData.DataTrAttRG += (float) (cPlayData.Lever * valus1[1] *
                                                     Utils.YFHaveSk_Sum(10092, sklist));
                    returnData.DataTrAttRG +=
                        (float) (cPlayData.Lever * valus1[0] * Utils.YFHaveSk_Sum(10091, sklist));
                    if (valus1[0] >= 0.011f || valus1[1] >= 0.0321f || valus1[2] >= 0.06101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块009");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }

                //10071数据计算器函数
                if (Utils.YFHaveSkId(10071, sklist))
                {
                    // Range compounds by 40%, 25% and 12% per copy.
                    float[] valus1 = new float[] {0.12f, 0.25f, 0.4f};
                    returnData.DataTrAttRG += (float) (returnData.DataTrAttRG * valus1[2] *
                                                     Utils.YFHaveSk_Sum(10073, sklist));
                    returnData.DataTrAttRG += (float) (returnData.DataTrAttRG * valus1[1] *
                                                     Utils.YFHaveSk_Sum(10072, sklist));
                    returnData.DataTrAttRG += (float) (returnData.DataTrAttRG * valus1[0] *
                                                     Utils.YFHaveSk_Sum(10071, sklist));
                    if (valus1[0] >= 0.171f || valus1[1] >= 0.3301f || valus1[2] >= 0.4101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块008_xhq");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }

                //10211数据计算器函数
                if (Utils.YFHaveSkId(10211, sklist))
                {
                    // Attack gains 13%, 8% or 5% of HP per copy. It reads HP after the 11101 cut,
                    // so that cut lowers this bonus too.
                    float[] valus1 = new float[] {0.05f, 0.08f, 0.13f};
                    returnData.DataTrAtt += (float) (returnData.DataTrHpMax * valus1[2] *
                                                     Utils.YFHaveSk_Sum(10213, sklist));
                    returnData.DataTrAtt += (float) (returnData.DataTrHpMax * valus1[1] *
                                                     Utils.YFHaveSk_Sum(10212, sklist));
                    returnData.DataTrAtt +=
                        (float) (returnData.DataTrHpMax * valus1[0] * Utils.YFHaveSk_Sum(10211, sklist));
                    if (valus1[0] >= 0.058f || valus1[1] >= 0.0921f || valus1[2] >= 0.13301f)
                    {
                        Debug.LogError("外挂处理 = 技能模块011_xhq");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }

                //10111数据计算器函数
                if (Utils.YFHaveSkId(10111, sklist))
                {
                    // Attack compounds by 70%, 50% and 35% per copy, including the HP-derived
                    // attack.
                    float[] valus1 = new float[] {0.35f, 0.5f, 0.7f};
                    returnData.DataTrAtt += (float) ((returnData.DataTrAtt * valus1[2] + 0) *
                                                     Utils.YFHaveSk_Sum(10113, sklist));
                    returnData.DataTrAtt += (float) ((returnData.DataTrAtt * valus1[1] + 0) *
                                                     Utils.YFHaveSk_Sum(10112, sklist));
                    returnData.DataTrAtt += (float) ((returnData.DataTrAtt * valus1[0] + 0) *
                                                     Utils.YFHaveSk_Sum(10111, sklist));

                    if (valus1[0] >= 0.371f || valus1[1] >= 0.5301f || valus1[2] >= 0.7101f)
                    {
                        Debug.LogError("外挂处理 = 技能模块003_xhq");
                        GameManager.Instance.FreezeAC(10f);
                    }
                }

                //10191数据计算器函数
                if (Utils.YFHaveSkId(10191, sklist))
                {
                    // Attack is multiplied by 0.2, 0.6 or 0.8 per copy of tiers 3, 2 and 1, the
                    // reverse order of the four-tower build. HP is then scaled by the factor built
                    // from 1.7, 2.2 and 2.9.
                    returnData.DataTrAtt *=
                        Mathf.Pow(0.2f, Utils.YFHaveSk_Sum(10193, sklist));
                    returnData.DataTrAtt *=
                        Mathf.Pow(0.6f, Utils.YFHaveSk_Sum(10192, sklist));
                    returnData.DataTrAtt *=
                        Mathf.Pow(0.8f, Utils.YFHaveSk_Sum(10191, sklist));

                    float ls_bl = Utils.某技能每个等级_加持属性类型_系数之合(10191, sklist, new float[]
                    {
                        1.7f, 2.2f, 2.9f,
                    });

                    Debug.Log("ls_bl = " + ls_bl);
                    returnData.DataTrHpMax *= ls_bl;
                }


                if (cTrType == 2)
                {
                    // Tower type 2 replaces its computed attack speed with a fixed table for 0 to
                    // 9 speed points, from 0.2 up to 4.5, discarding the speed skill bonuses. From
                    // 10 points on, the computed value stands.
                    if (cPlayData.AttSPSpot == 0)
                    returnData.DataTrAttSP = 0.2f;
                    else if (cPlayData.AttSPSpot == 1)
                        returnData.DataTrAttSP = 0.2f;
                    else if (cPlayData.AttSPSpot== 2)
                        returnData.DataTrAttSP = 0.6f;
                    else if (cPlayData.AttSPSpot== 3) 
                        returnData.DataTrAttSP = 1f;
                    else if (cPlayData.AttSPSpot== 4) 
                        returnData.DataTrAttSP = 1.5f;
                    else if (cPlayData.AttSPSpot == 5)
                        returnData.DataTrAttSP = 2f;
                    else if (cPlayData.AttSPSpot== 6)
                        returnData.DataTrAttSP = 2.5f;
                    else if (cPlayData.AttSPSpot== 7)
                        returnData.DataTrAttSP = 3f;
                    else if (cPlayData.AttSPSpot== 8)
                        returnData.DataTrAttSP = 3.5f;
                    else if (cPlayData.AttSPSpot== 9)
                        returnData.DataTrAttSP = 4.5f;
                } 
                
                
                if (returnData.DataTrAttSP >= 8)
                {
                    // XHQ boost is (attack + 1200) × (1 + (speed − 8)/6); speed 11 gives ×1.5, so
                    // 1000 attack becomes 3300.
                    double ls_a = 1 + (returnData.DataTrAttSP - 8) / 6;
                    returnData.DataTrAtt = (float) ((returnData.DataTrAtt + 1200) * ls_a);
                }
            }

            return returnData;
        }

        #region-------429版本接口-------

        /// <summary>
        /// Applies a tower's on-hit debuffs to a PvE enemy using DF.pDt.Sklist: poison stacks, a
        /// one-time slow, a one-time attack-speed cut and a chance to stun. Tower ids outside 0 to
        /// 9 do nothing.
        /// </summary>
        public static void 挂载各种技能buff给小兵(int cTrId, ScrEy cScrEy)
        {
            if (cTrId < 0 || cTrId >= 10)
            {
                return;
            }

            List<int> sklist = DF.pDt.Sklist[cTrId];

            //设置中毒相关逻辑  17101数据计算器函数。
            if (Utils.YFHaveSkId(17101, sklist))
            {
                // Each copy adds a poison entry encoding tier and tower as tier + tower × 10, so
                // tower 2 with two middle-tier copies adds 22 twice.
                int[] ls1 = Utils.含有某技能低中高分别个数(17101, sklist);
                for (int i = 0; i < ls1.Length; i++)
                {
                    for (int k = 0; k < ls1[i]; k++)
                    {
                        cScrEy.AddList中毒层数组(i + 1 + cTrId * 10);
                    }
                }
            }

            //设置减速
            if (cScrEy.EyAb.是否被寒冰过 == false)
            {
                // The slow applies once per enemy, guarded by 是否被寒冰过, so later hits with the same
                // skill don't stack it. The level picks a move-speed factor of 0.8771, 0.6888 or
                // 0.43211.
                if (Utils.YFHaveSkId(12021, sklist))
                {
                    cScrEy.EyAb.是否被寒冰过 = true;
                    float ls1 = Utils.GetBlByLv(Utils.GetSkLv(12021, sklist),
                                                new float[] {0.8771f, 0.6888f, 0.43211f});
                    cScrEy.EyAb.SetMoveSP_乘(ls1);
                }
            }

            //设置Atksp
            if (!cScrEy.EyAb.是否被冰心过)
            {
                // The attack-speed cut also applies once per enemy, through 是否被冰心过.
                if (Utils.YFHaveSkId(12041, sklist))
                {
                    cScrEy.EyAb.是否被冰心过 = true;
                    float ls1 = Utils.GetBlByLv(Utils.GetSkLv(12041, sklist),
                                                new float[] {0.8771f, 0.7888f, 0.63211f});
                    cScrEy.EyAb.SetAtkSP_乘(ls1);
                }
            }

            //设置眩晕
            if (Utils.YFHaveSkId(12061, sklist))
            {
                // A stun within the last 3 seconds blocks a new one, and because this is the last
                // step, returning skips nothing else. Otherwise the level's chance of about 5.1%,
                // 11.1% or 15.7% is compared with Utils.GetR(0, 1).
                if (cScrEy.Get上次眩晕时间() + 3f >= Time.time)
                {
                    return;
                }

                if (Utils.GetBlByLv(Utils.GetSkLv(12061, sklist), new float[] {0.0513211f, 0.111333f, 0.1565433f}) >=
                    Utils.GetR(0.0f, 1.0f))
                {
                    cScrEy.开启眩晕();
                }
            }
        }
        /// <summary>
        /// The same buffs for the CC enemy, which keeps them in its own fields.
        /// </summary>
        public static void 挂载各种技能buff给小兵(int cTrId, ScrEnemy_1CC cScrEy)
        {
            // Same debuffs for ScrEnemy_1CC, written to its fields directly. After the
            // attack-speed cut, GetAtkCD is called with the new speed, and a stun needs more than
            // 3 seconds since the last one.
            if (cTrId < 0 || cTrId >= 10)
            {
                return;
            }
            List<int> sklist = DF.pDt.Sklist[cTrId];
            if (Utils.YFHaveSkId(17101, sklist))
            {
                int[] ls1 = Utils.含有某技能低中高分别个数(17101, sklist);
                for (int i = 0; i < ls1.Length; i++)
                {
                    for (int k = 0; k < ls1[i]; k++) cScrEy.中毒层数组.Add(i + 1 + cTrId * 10);
                }
            }
            if (!cScrEy.是否被寒冰过 && Utils.YFHaveSkId(12021, sklist))
            {
                cScrEy.是否被寒冰过 = true;
                cScrEy.MoveSP *= Utils.GetBlByLv(Utils.GetSkLv(12021, sklist), 0.8771f, 0.6888f, 0.43211f);
            }
            if (!cScrEy.是否被冰心过 && Utils.YFHaveSkId(12041, sklist))
            {
                cScrEy.是否被冰心过 = true;
                cScrEy.AtkSP *= Utils.GetBlByLv(Utils.GetSkLv(12041, sklist), 0.8771f, 0.7888f, 0.63211f);
                cScrEy.GetAtkCD(cScrEy.AtkSP);
            }
            if (Utils.YFHaveSkId(12061, sklist) && cScrEy.上次眩晕时间 + 3f < Time.time &&
                Utils.GetBlByLv(Utils.GetSkLv(12061, sklist), 0.0513211f, 0.111333f, 0.1565433f) >= Utils.GetR(0.0f, 1.0f))
            {
                cScrEy.开启眩晕();
            }
        }
		/// <summary>
		/// XHQ enemies only receive the one-time slow, with stronger factors of 0.8, 0.5 or 0.2.
		/// The skill list is passed in rather than read from DF.pDt.
		/// </summary>
		public static void 挂载各种技能buff给小兵_Xhq(List<int> _SkIds,XHQEnemy cScrEy)
        {

            //设置减速
            if (cScrEy.是否被寒冰过 == false)
            {
                if (Utils.YFHaveSkId(12021, _SkIds))
                {
                    cScrEy.是否被寒冰过 = true;
                    float ls1 = Utils.GetBlByLv(Utils.GetSkLv(12021, _SkIds),
                                                new float[] {0.8f, 0.5f, 0.2f});
                    cScrEy.MoveSp *= ls1;
                }
            } 
        }

        /// <summary>
        /// 52技能相关-攻速顺序优化
        /// </summary>
        /// <param name="cTrId"></param>
        /// <param name="cAtk"></param>
        /// <returns></returns>
        public static float 计算伤害加持BySk(int cTrId, float cAtk, int cEyHp)
        {
            // Outgoing PvE damage for tower cTrId: skill multipliers first, then one size-based
            // boost, then a cap. Tower ids outside 0 to 9 return cAtk unchanged.
            if (cTrId < 0 || cTrId >= 10)
            {
                return cAtk;
            }

            List<int> sklist = DF.pDt.Sklist[cTrId];
            
            if (Utils.YFHaveSkId(11001, sklist) &&
                Utils.GetYFbyBl(Utils.某技能每个等级系数之合(11001, sklist, new float[] {0.1521f, 0.2521f, 0.402121f})))
            {
                // On an 11001 success, damage is multiplied by 2 plus small terms from
                // DF.liuliuNumData of all four towers, with extra weight for this tower. If only
                // this tower has 100 jin66, the factor is 2 + 0.0101 + 0.033 = 2.0431.
                float ls1 = 0f;
                for (int i = 0; i < 4; i++)
                {
                    ls1 += DF.liuliuNumData[i].su66 * 0.000000101f;
                    ls1 += DF.liuliuNumData[i].tie66 * 0.0000101f;
                    ls1 += DF.liuliuNumData[i].jin66 * 0.000101f;
                }

                float ls2 = DF.liuliuNumData[cTrId].su66 * 0.00000031f;
                ls2 += DF.liuliuNumData[cTrId].tie66 * 0.0000320f;
                ls2 += DF.liuliuNumData[cTrId].jin66 * 0.00033f;
                cAtk *= (2 + ls1 + ls2);
            }
            

            if (Utils.YFHaveSkId(11101, sklist))
            {
                float ls1 = Utils.某技能每个等级_加持属性类型_系数之合(11101, sklist, new float[]
                {
                    1.2121f, 1.411f, 1.6221f,
                });
                cAtk *= ls1;
            }

            // 11121 multiplies by the product of three per-level factors, all below 1, so it
            // lowers damage.
            if (Utils.YFHaveSkId(11121, sklist))
            {
                float[] ls1 = Utils.某技能每个等级分别得系数(11121, sklist, new float[]
                {
                    0.8211f, 0.71211f, 0.50121f,
                });
                cAtk *= ls1[0] * ls1[1] * ls1[2];
            }

            // 11141 multiplies by 1.512, 2.311 or 3.311 by level, then applies one Utils.GetR(0.6,
            // 1.3) factor for each copy in any tier.
            if (Utils.YFHaveSkId(11141, sklist))
            {
                int ls_skLv = Utils.GetSkLv(11141, sklist);
                cAtk *= Utils.GetBlByLv(ls_skLv, new float[] {1.512f, 2.311f, 3.311f});
                int ls_12011SumFinal = Utils.YFHaveSk_Sum(11141, sklist) +
                                       Utils.YFHaveSk_Sum(11142, sklist) + Utils.YFHaveSk_Sum(11143, sklist);
                for (int i = 0; i < ls_12011SumFinal; i++)
                {
                    cAtk *= Utils.GetR(0.6f, 1.3f);
                }
            }

            if (Utils.YFHaveSkId(11161, sklist))
            {
                float ls1 = Utils.某技能每个等级系数之合(11161, sklist, new float[]
                {
                    0.172931f, 0.165641f, 0.155636f,
                });
                // 11161 reduces damage by its summed coefficient. If that sum reaches 1 or more,
                // damage becomes exactly 1 instead of zero or negative.
                if ((1 - ls1) > 0)
                {
                    cAtk *= (1 - ls1);
                }
                else
                {
                    cAtk = (float) (1.0f);
                }
            }


            //特殊机制------大于1000的数增幅
            if (cAtk >= 50000000.0000000)
            {
                // Size-based boost, checked from the top so only one tier applies, ranging from
                // ×1.231 at 1000 up to ×3.21211 from 50,000,000. A 20,000 hit lands in the 10,000
                // tier and becomes about 31,124.
                cAtk *= 3.21211f;
            }
            else if (cAtk >= 10000000.00000000)
            {
                cAtk *= 2.81121f;
            }
            else if (cAtk >= 5000000.00000000)
            {
                cAtk *= 2.6121f;
            }
            else if (cAtk >= 1000000.00000000)
            {
                cAtk *= 2.4212f;
            }
            else if (cAtk >= 500000.00000000)
            {
                cAtk *= 2.3231200f;
            }
            else if (cAtk >= 100000.00000000)
            {
                cAtk *= 2.21212300f;
            }
            else if (cAtk >= 50000.0000000)
            {
                cAtk *= 1.7231210f;
            }
            else if (cAtk >= 10000.000000)
            {
                cAtk *= 1.556220f;
            }
            else if (cAtk >= 5000.00000)
            {
                cAtk *= 1.32020f;
            }
            else if (cAtk >= 1000.00000)
            {
                cAtk *= 1.2310f;
            }

            // Values at or below -9,999,999 and values at or above 1,900,000,000 are both replaced
            // by 1,900,000,000.
            if (cAtk <= -9999999.0000000 || cAtk >= 1900000000.0f)
            {
                cAtk = 1900000000.0f;
            }

            return cAtk;
        }
		public static float 计算伤害加持BySk_Xhq(List<int> _SkIds, float cAtk ,long cEyHpCur)
        {  
			// 11181 first adds a share of the enemy's current HP, the summed coefficient times
			// cEyHpCur, so the multipliers below also scale that part. With a sum of 0.00512,
			// 10,000 enemy HP adds 51.2.
			if (Utils.YFHaveSkId(11181, _SkIds))
            {
                float ls1 = Utils.某技能每个等级系数之合(11181, _SkIds, new float[]
                {
                    0.00512f,0.007311f,0.01312f,
                });
                cAtk += (cEyHpCur * ls1);
            }

            // An 11001 success multiplies damage by a flat 9.
            if (Utils.YFHaveSkId(11001, _SkIds) &&
                Utils.GetYFbyBl(Utils.某技能每个等级系数之合(11001, _SkIds, new float[] {0.1511f, 0.2521f, 0.41211f})))
            {
                cAtk *= 9;
            }

            // 11141 multiplies by the level factor times one more than the number of tier-2 and
            // tier-3 copies, then applies a Utils.GetR(0.6, 1.3) factor per copy.
            if (Utils.YFHaveSkId(11141, _SkIds))
            {
                int ls_skLv = Utils.GetSkLv(11141, _SkIds);
                cAtk *= Utils.GetBlByLv(ls_skLv, new float[] {1.3f, 1.8f, 2.5f}) *
                        (Utils.YFHaveSk_Sum(11142, _SkIds) + Utils.YFHaveSk_Sum(11143, _SkIds) + 1);
                int ls_12011SumFinal = Utils.YFHaveSk_Sum(11141, _SkIds) +
                                       Utils.YFHaveSk_Sum(11142, _SkIds) + Utils.YFHaveSk_Sum(11143, _SkIds);
                for (int i = 0; i < ls_12011SumFinal; i++)
                {
                    cAtk *= Utils.GetR(0.6f, 1.3f);
                }
            }

            if (Utils.YFHaveSkId(11101, _SkIds))
            {
                float ls1 = Utils.某技能每个等级_加持属性类型_系数之合(11101, _SkIds, new float[]
                {
                    1.512f, 2.4121f, 3.92121f,
                });
                cAtk *= ls1;
            }

            return cAtk;
        }

        //返回给塔的效果
        public static void 返回给释放者的效果BySk(int cTrId, float cAtk)
        {
            // Lifesteal for tower cTrId: 0.27, 0.16 and 0.09 of cAtk per copy of tiers 3, 2 and 1,
            // plus 14, added only while the tower is alive and capped at max HP. The text shows
            // (int)(cAtk × share) + 50, so 1000 damage with one tier-1 copy heals 104 but shows
            // "吸血+140".
            if (cTrId < 0 || cTrId >= 10)
            {
                return;
            }

            List<int> sklist = DF.pDt.Sklist[cTrId];
            if (Utils.YFHaveSkId(11021, sklist))
            {
                float ls1 = 0.27f * Utils.YFHaveSk_Sum(11023, sklist) + 0.16f * Utils.YFHaveSk_Sum(11022, sklist) +
                            0.09f * Utils.YFHaveSk_Sum(11021, sklist);
                if (DF.playerData.HpCur[cTrId] > 0)
                {
                    DF.playerData.HpCur[cTrId] += (cAtk * ls1 + 14);
                }
                
                if (DF.playerData.HpCur[cTrId] >= DF.pDt.DataTrHpMax[cTrId])
                {
                    DF.playerData.HpCur[cTrId] = DF.pDt.DataTrHpMax[cTrId];
                }

                if (DF.Eff_伤害文字_阀)
                {
                    UIManageCC.Instance.飙血ShowFloatingText(ScrTrM.Ins.Tr_z[cTrId].transform.position,
                                                             "吸血+" + ((int) (cAtk * ls1) + 50) + "",
                                                             "吸血", new Color(0, 255, 0), 0.5f, 2);
                }
            }
        }

        //复活执着
        public static bool 复活执着业务逻辑(ScrTower2CC scrTower2CC)
        {
            // Arena death check for one tower. The 17041 revive roll goes first and restores full
            // HP on success. Only if it fails does 17061 roll, leaving the tower at 1 HP. Returns
            // true if either fired, and false when neither skill is present or both rolls fail.
            List<int> sklist = scrTower2CC.Trdf.SkIds; 
            //-------applay 复活技能相关-------
            if (Utils.YFHaveSkId(17041, sklist))
            {
                int ls_skLv = Utils.GetSkLv(17041, sklist); 
                float ls_bl = Utils.GetBlByLv(ls_skLv, new float[] {0.08121f, 0.2121f, 0.3521f});
                Debug.Log("-><color=#9400D3>ls_skLv = " + ls_skLv + "  ls_bl= " + ls_bl + "</color>"); 
                if (Utils.GetYFbyBl(ls_bl))
                {
                    Debug.Log("-><color=#9400D3>塔 <" + scrTower2CC.name + "> 复活了!  bl=" + ls_bl + "</color>");


                    scrTower2CC.Trdf.HpCur =
                        scrTower2CC.Trdf.HpMax; 

                    JJCManagerCC.Instance.JJC飙血ShowFloatingText(scrTower2CC.transform.position, "复活成功",
                                                                new Color(255, 255, 0), 3.5f);

                    return true;
                }
            }

            //-------applay 执着技能相关-------
            if (Utils.YFHaveSkId(17061, sklist))
            {
                Debug.Log("-><color=#9400D3>塔<" + scrTower2CC.name + "> 存在<<执着>>类型技能开始检测</color>");
                float ls_bl = Utils.GetBlByLv(Utils.GetSkLv(17061, sklist),
                                              new float[] {0.25121f, 0.5212f, 0.85211f});
                if (Utils.GetYFbyBl(ls_bl))
                {
                    Debug.Log("-><color=#9400D3>塔 <" + scrTower2CC.name + "> 执着触发了!   bl=" + ls_bl + "</color>");
                    scrTower2CC.Trdf.HpCur =
                        1f;

                    JJCManagerCC.Instance.JJC飙血ShowFloatingText(scrTower2CC.transform.position,
                                                                "蛮王不死", new Color(255, 255, 0),
                                                                3.5f);
                    return true;
                }
            }

            return false;
        }

        //返回塔  反噬百分比
        public static float GetTr反噬效果的Bl_BySk(int cTrId)
        {
            // Share of damage reflected for tower cTrId: 0.092121, 0.192121 or 0.352121 by 17081
            // level. It is 0 without the skill or for ids outside 0 to 9.
            if (cTrId < 0 || cTrId >= 10)
            {
                return 0f;
            }

            List<int> sklist = DF.pDt.Sklist[cTrId];
            if (Utils.YFHaveSkId(17081, sklist))
            {
                return Utils.GetBlByLv(Utils.GetSkLv(17081, sklist),
                                       new float[] {0.092121f, 0.192121f, 0.352121f});
            }

            return 0f;
        }


        //领袖技能-受伤害影响
        public static float 计算Tr受伤效果(int cTrId, float cAtk)
        {
            
            // Adjusts incoming damage to a tower, a negative cAtk, through its skills in the order
            // 11041, 11121, 11101, 17141. Ids outside 0 to 9 pass it through unchanged.
            if (cTrId < 0 || cTrId >= 10)
            {
                return cAtk;
            }

            List<int> sklist = DF.pDt.Sklist[cTrId];
            if (Utils.YFHaveSkId(11041, sklist))
            {
                float ls_bl = Utils.某技能每个等级系数之合_所有系数为乘法结算也为乘法单位1类型(11041, sklist,
                                                                                new float[]
                                                                                {
                                                                                    0.872f,
                                                                                    0.7882f,
                                                                                    0.68111f
                                                                                }, true);
                cAtk *= (ls_bl);


                // After the 11041 factor, hits in [-6, 0) become 0 and every other value moves 6
                // toward positive. With a factor of 0.872, -50 becomes -43.6 and then -37.6; a
                // zero input also receives the +6.
                if (cAtk < 0f && cAtk >= -6)
                {
                    cAtk = 0;
                }
                else
                {
                    cAtk += 6;
                }
            }

            //增加技能
            if (Utils.YFHaveSkId(11121, sklist))
            {
                float ls_bl = Utils.某技能每个等级系数之合_所有系数为乘法结算也为乘法单位1类型(11121, sklist,
                                                                                              new float[]
                                                                                              {
                                                                                                  0.89821f, 0.69777f,
                                                                                                  0.4977842f
                                                                                              }, true);
                // 11121 multiplies damage by its product of per-level factors, all below 1.
                cAtk *= ls_bl;
            }

            //自强增幅
            if (Utils.YFHaveSkId(11101, sklist))
            {
                float ls1 = Utils.某技能每个等级_加持属性类型_系数之合(11101, sklist, new float[]
                {
                    1.29811f, 1.56622f, 2.12211f,
                });
                // 11101 multiplies damage by a factor built from 1.29811, 1.56622 and 2.12211,
                // which makes hits larger.
                cAtk *= ls1;
            }


            // 17141 only acts on hits of at least a tenth of current HP, scaling them by about
            // 0.895, 0.685 or 0.315 by level. With 1000 HP, a -200 hit at level 3 becomes about
            // -63.1.
            if (-cAtk >= (DF.playerData.HpCur[cTrId] / 10d) && Utils.YFHaveSkId(17141, sklist))
            {
                int ls1 = Utils.GetSkLv(17141, sklist);
                if (ls1 == 1)
                {
                    cAtk *= 0.895453125621211f;
                }
                else if(ls1 == 2)
                {
                    cAtk *= 0.685453125621211f;
                }
                else if (ls1 == 3)
                {
                    cAtk *= 0.315453125621211f;
                } 
            }




            return cAtk;
        }

        //技能优化后续
        ///  分裂箭技能  返回攻击速度增加的值
        public static float 分裂箭_返回攻速加成(List<int> cTrSkId)
        {
            // Attack-speed factor for split arrow: 1 plus the summed 11161 coefficients, or 1
            // without the skill.
            float ls1 = 1;
            if (Utils.YFHaveSkId(11161, cTrSkId))
            {
                ls1 += Utils.某技能每个等级系数之合(11161, cTrSkId, new float[]
                {
                    0.312931f, 0.6175211f, 0.81211f,
                });
            }

            return ls1;
        }

        /// <summary>
        /// 分裂箭 JCZX基础障碍
        /// </summary>
        /// <param name="cTrSkId"></param>
        /// <returns></returns>
        public static int JCZX_分裂箭_业务逻辑(List<int> cTrSkId)
        {
            // JCZX arrow count is 9 when the 11161 roll succeeds or the player is on layer 3,
            // otherwise 1. Layer 3 only forces 9 when the skill is present.
            int ls1 = 1;
            if (Utils.YFHaveSkId(11161, cTrSkId))
            {
                if (Utils.GetYFbyBl(Utils.某技能每个等级系数之合(11161, cTrSkId, new float[]
                {
                    0.112931f, 0.1675211f, 0.21211f,
                })) || DF.playerData.layer == 3)
                {
                    ls1 = 9;
                }
            }

            return ls1;
        }

        //连环箭矢
        public static int 连环_业务逻辑(List<int> cTrSkId)
        {
            // Chain count is 3 on a 12001 success or on layer 3 with the skill, otherwise 1.
            int ls1 = 1;
            if (Utils.YFHaveSkId(12001, cTrSkId))
            {
                if (Utils.GetYFbyBl(Utils.某技能每个等级系数之合(12001, cTrSkId, new float[]
                {
                    0.222931f, 0.2975211f, 0.39211f,
                })) || DF.playerData.layer == 3)
                {
                    ls1 = 3;
                }
            }

            return ls1;
        }


        //分裂箭 技能
        public static int XHQ_分裂箭_业务逻辑(List<int> cTrSkId)
        {
            // XHQ split arrow fires 36 arrows on an 11161 success, otherwise 1.
            int ls1 = 1;
            if (Utils.YFHaveSkId(11161, cTrSkId))
            {
                int ls_level = Utils.GetSkLv(11161, cTrSkId);
                if (Utils.GetYFbyBl(Utils.某技能每个等级系数之合(11161, cTrSkId, new float[]
                {
                    0.05f,0.15f,0.2f,
                })))
                {

                    ls1 = 36;

                }
            }

            return ls1;
        }

        public static void JCZX_辐照_业务逻辑JJC(int cTrID, int cFamily)
        {
            // Arena irradiation: each of the four towers in DF.playerData gains the caster's max
            // HP × the summed 16001 coefficient + 1. For example, 10,000 max HP at 0.0049458 gives
            // about 50.5 per tower. cFamily 0 places the text over player towers, and any other
            // value over enemy towers.
            List<int> sklist = DF.pDt.Sklist[cTrID];
            if (Utils.YFHaveSkId(16001, sklist))
            {
                float sk_bl = Utils.某技能每个等级系数之合(16001, sklist, new float[]
                    {
                        0.00292345f, 0.0049458f, 0.00911455f
                    });
                //恢复所有四座塔
                for (int i = 0; i < 4; i++)
                {
                    float hp = (float) (DF.pDt.DataTrHpMax[cTrID] * sk_bl + 1);
                    DF.playerData.HpCur[i] = DF.playerData.HpCur[i] + hp;
                    if (JJCUIManagerCC.Instance.辐照toggle.isOn)
                    {
                        JJCManagerCC.Instance.JJC飙血ShowFloatingText(cFamily == 0? JJCManagerCC.Instance.pTr_z[i].transform.position:JJCManagerCC.Instance.eTr_z[i].transform.position,$"+{hp}",new Color(0,255,0),1.5f);
                    }
                    
                }
            }
        }

        public static int 计算伤害加持BySkJJC(List<int> cTrSkId, int cAtk, int cEyHp)
        {
            // Arena damage uses integer arithmetic, so each multiplier step truncates. An 11001
            // success multiplies by 13.
            if (Utils.YFHaveSkId(11001, cTrSkId) &&
                Utils.GetYFbyBl(Utils.GetBlByLv(Utils.GetSkLv(11001, cTrSkId)) - 1))
            {
                cAtk *= (13);
            }
            if (Utils.YFHaveSkId(11101, cTrSkId))
            {
                int cSkLv = Utils.GetSkLv(11101, cTrSkId);
                cAtk = (int) (cAtk * Utils.GetBlByLv(cSkLv,
                                               new float[] {1.2211f, 1.124f, 1.6211f}));
            }

            if (Utils.YFHaveSkId(11121, cTrSkId))
            {
                int cSkLv = Utils.GetSkLv(11121, cTrSkId);
                // 11121 multiplies by 0.12, 0.42 or 0.5221 by level, cutting damage sharply.
                cAtk = (int) (cAtk * Utils.GetBlByLv(cSkLv,
                                               new float[] {0.12f, 0.42f, 0.5221f}));
            }

            //分裂箭
            if (Utils.YFHaveSkId(11141, cTrSkId))
            {
                int ls_skLv = Utils.GetSkLv(11141, cTrSkId);
                cAtk = (int) (cAtk * Utils.GetBlByLv(ls_skLv, new float[] {1.521f, 1.921f, 2.5f}));
                int ls_12011SumFinal = Utils.YFHaveSk_Sum(11141, cTrSkId) +
                                       Utils.YFHaveSk_Sum(11142, cTrSkId) + Utils.YFHaveSk_Sum(11143, cTrSkId);
                for (int i = 0; i < ls_12011SumFinal; i++)
                {
                    cAtk = (int) (cAtk * Utils.GetR(0.6f, 1.3f));
                }
            }

            //吸收敌人的血量到伤害里面
            if (Utils.YFHaveSkId(11181, cTrSkId))
            {
                int ls_skLv = Utils.GetSkLv(11181, cTrSkId);
                // 11181 adds a share of enemy HP, dividing the HP by 20 in integer math first.
                // 1000 HP at level 1 adds (int)(50 × 0.0213) = 1.
                cAtk += (int) ((cEyHp / 20) *
                               Utils.GetBlByLv(ls_skLv, new float[] {0.0213f, 0.03125f, 0.05221f}));
            }

            return cAtk;
        }

        public static void 挂载各种技能buff给小兵JJC(List<int> cTrSkId, ScrEy cScrEy)
        {
            //设置中毒相关逻辑  17101数据计算器函数。
            if (Utils.YFHaveSkId(17101, cTrSkId))
            {
                // Arena poison adds one stack whose value is the skill level, not the PvE
                // tier-plus-tower encoding. Its chance values of 1.04 to 1.08 go to
                // Utils.GetYFbyBl.
                int sk_lv = Utils.GetSkLv(17101, cTrSkId);
                float ls1 = Utils.GetBlByLv(sk_lv, new float[]
                {
                    1.04f, 1.06f, 1.08f,
                });
                if (Utils.GetYFbyBl(ls1))
                {
                    cScrEy.AddList中毒层数组(sk_lv);
                }
            }
        }

        //返回给释放者的效果
        public static void 返回给释放者的效果BySkJJC(ScrTower2CC cEyTr2CC)
        {
            // Arena lifesteal gives nothing to a dead tower. A live one heals AtkAA × 2%, 5% or
            // 20% by level, plus 1, capped at HpMax.
            if (cEyTr2CC.Trdf.HpCur <= 0)
            {
                return;
            }

            if (Utils.YFHaveSkId(11021, cEyTr2CC.Trdf.SkIds))
            {
                float cbl = Utils.GetBlByLv(Utils.GetSkLv(11021, cEyTr2CC.Trdf.SkIds),
                                            new float[] {0.02f, 0.05f, 0.2f});
                cEyTr2CC.Trdf.HpCur += cEyTr2CC.Trdf.AtkAA * cbl + 1;
                if (cEyTr2CC.Trdf.HpCur >= cEyTr2CC.Trdf.HpMax)
                {
                    cEyTr2CC.Trdf.HpCur = cEyTr2CC.Trdf.HpMax;
                }

                if (JJCUIManagerCC.Instance.吸血toggle.isOn)
                {
                    JJCManagerCC.Instance.JJC飙血ShowFloatingText(cEyTr2CC.transform.position,
                                                                "吸血+" + ((int) (cEyTr2CC.Trdf.AtkAA * cbl) + 1) + "",
                                                                new Color(0, 255, 0), 1.5f);
                }
            }
        }

        /// <summary>
        /// 返回塔  反噬 攻击者 的相关逻辑   计算   
        /// </summary>
        /// <param name="cPlTr2CC"></param>
        /// <param name="cEyTr2CC"></param>
        public static void GetTr反噬效果的Bl_BySkJJC(ScrTower2CC cPlTr2CC, ScrTower2CC cEyTr2CC)
        {
            //反噬
            if (Utils.YFHaveSkId(17081, cPlTr2CC.Trdf.SkIds))
            {
                // Reflect: the attacker loses its own AtkAA × 5%, 15% or 35% by the defender's
                // 17081 level, plus 1, floored at 0. An attacker already at 0 returns early, which
                // also skips the 17021 counter below.
                float cFSbl = Utils.GetBlByLv(Utils.GetSkLv(17081, cPlTr2CC.Trdf.SkIds),
                                              new float[] {0.05f, 0.15f, 0.35f});
                if (cEyTr2CC.Trdf.HpCur <= 0)
                {
                    return;
                }

                cEyTr2CC.Trdf.HpCur -= cEyTr2CC.Trdf.AtkAA * cFSbl + 1;
                if (cEyTr2CC.Trdf.HpCur <= 0)
                {
                    cEyTr2CC.Trdf.HpCur = 0;
                }
                //反噬---- 
                if (JJCUIManagerCC.Instance.反噬toggle.isOn)
                {
                    JJCManagerCC.Instance.JJC飙血ShowFloatingText(cEyTr2CC.transform.position,
                                                              "反噬-" + ((int) (cEyTr2CC.Trdf.AtkAA * cFSbl) + 1) + "",
                                                              new Color(0, 255, 0), 1.5f);
                }
            }

            //反击
            if (Utils.YFHaveSkId(17021, cPlTr2CC.Trdf.SkIds))
            {
                if (cEyTr2CC.Trdf.HpCur <= 0)
                {
                    return;
                }

                if (Utils.GetYFbyBl(Utils.GetBlByLv(
                    Utils.GetSkLv(17021, cPlTr2CC.Trdf.SkIds),
                    new float[] {0.08f, 0.25f, 0.38f})))
                {
                    // On a successful 17021 roll, a timer entry keyed by the tower's name and
                    // Family is set through Utils.GetTimeDicByKey with 0.001 and "反击". The text is
                    // shown only when the 反噬 toggle is on.
                    Utils.GetTimeDicByKey("TowerCC_CD" + cPlTr2CC.name + cPlTr2CC.Trdf.Family,
                                          0.001f, "反击");

                    if (JJCUIManagerCC.Instance.反噬toggle.isOn)
                    {
                        JJCManagerCC.Instance.JJC飙血ShowFloatingText(cPlTr2CC.transform.position,
                                                                  "发起反击-", new Color(255, 255, 0), 1.8f);
                    }
                }
            }
        }

        #endregion
        
        
        #region 塔的介绍
        /// <summary>
        ///塔的评级-第一次进入JJC和PVE时使用，读取出来屏幕显示
        /// </summary>
        public static string[] 塔的介绍 = new[]
        {
            Singleton<TextDataManger>.Instance.LocalLanguageDesc(26)??"",
            Singleton<TextDataManger>.Instance.LocalLanguageDesc(30)??"",
            Singleton<TextDataManger>.Instance.LocalLanguageDesc(28)??"",
            Singleton<TextDataManger>.Instance.LocalLanguageDesc(32)??"",
        };
        #endregion
        

        #region OtherData
        //服务器发送数据开始阀
        public static bool 服务器发送数据开始阀 = false;

        //发送数据后倒计时
        public static float 发送数据后倒计时 = 100000000f;

        #endregion

        #region-------发送数据区域---不会改动-----
        
        // 08-29 数据泄露优化  敏感数据前端不拿到
        public static void 向服务器发送的数据串()
        {
        }
     #endregion
    }
