/*
 * Runs one tower of a tower-defense game. Start resolves the animator and the skill-dependent
 * state. Update waits for its tick gate, then does the once-per-second skill effects, and when the
 * tower's cooldown timer is done it calls UpdateTrAtt to pick targets from ScrEyM and deal damage
 * according to TrType. Archer arrows are fired from the public EventBanZang, which takes a clip
 * name. TrType indexes the shared static arrays in DF and ScrTrM, so it must be set, in the
 * inspector or through SetAttr, before Start and Update read it.
 */
using System;
using System.Collections.Generic;
using QFX.MFX;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class ScrTr : MonoBehaviour
{
	/// <summary>
	/// Holds HpCur, HpMax and Type. SetAttr replaces it and resets HpCur to HpMax.
	/// </summary>
	public TempTowerAttr attr;

	/// <summary>
	/// SetAttr maps it as 0 sun, 1 magic, 2 archer and 3 cannon. Update skips its attack logic for
	/// any value outside 0 to 3.
	/// </summary>
	public int TrType;

	public GameObject 气泡;

	public Transform 血条;

	public Transform 血条_Cur;

	public Transform 头部;

	public Transform 头部LookAt;

	public Transform 身体;

	public Transform 大炮头部_eff;

	public ParticleSystem eff_头部;

	public Transform eff_jian_res_;

	private Animator animator_;

	/// <summary>
	/// Start sets it to 1 when skill 16001 is present, otherwise to 2 when skill 17101 is present,
	/// otherwise to 0.
	/// </summary>
	private int 半藏的弓箭类型;

	public Light 魔法塔Light;

	public ParticleSystem eff_1;

	public ParticleSystem eff_升级特效;

	public GameObject eff_Tr_zhaohuo;

	public List<GameObject> eff_Tr_zhaohuoList;

	private ScrEyM enemyManager;

	private int ls_累计太阳塔update次数;

	private Animator animator_eff_sun;

	private float ls_记录sun塔的播放速度;

	/// <summary>
	/// Recomputed on every cannon shot and clamped to the range 3 to 10.
	/// </summary>
	private float 大炮_BombRG = 3f;

	private readonly int[] last_CurHp = new int[4];

	/// <summary>
	/// Multiplies the attack rate while skill 17121 is active. It returns to 1 when HP is above
	/// about 87.5% of max.
	/// </summary>
	private float 激怒百分比 = 1f;

	/// <summary>
	/// Written through ScrTrM.Ins.Tr_z[TrType] by skill 11081, so it sits on whichever tower that
	/// slot holds.
	/// </summary>
	private float 前戏加成Sp = 1f;

	private int 半藏id_Lj;

	/// <summary>
	/// Self-heal level. 0 disables the heal; each level heals 6.8% of max HP every 3 s.
	/// </summary>
	private int 自愈阀;

	/// <summary>
	/// UpdateTrAtt does nothing while this is false.
	/// </summary>
	public bool 能力激活阀;

	/// <summary>
	/// Together with 半藏播放Atk摆动值 it forms the archer trigger names Attack1 to Attack3, then Skill1
	/// to Skill3, and then cycles back.
	/// </summary>
	private string 半藏播放Atk名 = "Attack";

	private int 半藏播放Atk摆动值 = 1;

	public QFX.MFX.MfxController Eff_出生shader;

	private Renderer 魔法塔材质球;

	/// <summary>
	/// Counts the passes through UpdateTrAtt that found a target in range. Skill 17161 turns it
	/// into stacks.
	/// </summary>
	private int 攻击次数;

	public bool 蛮王阀;

	public float 蛮王倒计时;

	private const int timeSpanMs = 80;

	/// <summary>
	/// Update returns while TickCount is at or below this value. It is only advanced after an
	/// attack, so the 80 ms gate applies only just after a shot.
	/// </summary>
	private int nextSendTickCount = Environment.TickCount;

	/// <summary>
	/// While this is false and enemies exist, Update spins the sun tower's head.
	/// </summary>
	private bool 太阳塔是否有攻击目标;

	private float 太阳塔旋转速;

	private void Awake()
	{
		// 身体 must already be assigned when Awake runs.
		Eff_出生shader = 身体.GetComponent<QFX.MFX.MfxController>();
	}

	private void Start()
	{
		enemyManager = ScrEyM.Ins;
		// The animator is found by exact GameObject name. Towers with any other name keep
		// animator_ null.
		if (base.gameObject.name == "SunTower_")
		{
			animator_ = base.transform.GetComponent<Animator>();
		}
		else if (base.gameObject.name == "ArrowTower_")
		{
			// Requires the child path 头部/半藏女CC under the archer tower.
			animator_ = base.transform.Find("头部").Find("半藏女CC").transform.GetComponent<Animator>();
		}
		List<int> list = DF.pDt.Sklist[TrType];
		if (Utils.YFHaveSkId(15001, list))
		{
			GameData.Tr自动回血阀[TrType] = 1;
		}
		if (TrType == 1)
		{
			魔法塔材质球 = 头部.Find("Tow_Crystal3").Find("Base").Find("Crystal")
				.GetComponent<Renderer>();
		}
		else if (TrType == 2)
		{
			// Skill 16001 wins over 17101 when both are present.
			if (Utils.YFHaveSkId(16001, list))
			{
				半藏的弓箭类型 = 1;
			}
			else if (Utils.YFHaveSkId(17101, list))
			{
				半藏的弓箭类型 = 2;
			}
			else
			{
				半藏的弓箭类型 = 0;
			}
		}
		// Adds skill 17123 to this tower's skill list in DF.pDt every time Start runs, with no
		// check for an existing entry.
		DF.pDt.Sklist[TrType].Add(17123);
		SetSunAnimatorSpeed();
	}

	private void Update()
	{
		// Skips frames until the gate set after the last attack has passed.
		if (Environment.TickCount <= nextSendTickCount)
		{
			return;
		}
		if (enemyManager.AllEnemys == null || enemyManager.AllEnemys.Count <= 0)
		{
			return;
		}
		if (TrType == 0 && !太阳塔是否有攻击目标)
		{
			// The spin speed grows by deltaTime/3 each idle frame and is used as degrees per
			// frame. After 3 s of idling it turns 1 degree per frame.
			太阳塔旋转速 += Time.deltaTime / 3f;
			头部.Rotate(Vector3.up, 太阳塔旋转速);
			if (enemyManager.GetAbleAttRGEys(base.transform, (float)DF.pDt.DataTrAttRG[TrType]).Count > 0)
			{
				// A target in range restarts the animator that Event太阳塔攻击前检测是否有敌人打断动画 set to speed
				// 0.
				SetSunAnimatorSpeed();
				太阳塔是否有攻击目标 = true;
			}
		}
		// Only the sun, magic, archer and cannon towers run the self-heal, skill and attack logic
		// below.
		if (TrType < 0 || TrType > 3)
		{
			return;
		}
		// Heals only a living tower with a nonzero level once its 3 s "自愈" timer reads 0 or less.
		// For max HP 1000 at level 2 the heal is 136, while the floating text uses 0.069 and shows
		// +138.
		if (DF.playerData.HpCur[TrType] > 0.0 && 自愈阀 != 0 && Utils.GetTimeDicByKey("自愈" + base.gameObject.name, 3f, "剩余时间") <= 0f)
		{
			DF.playerData.HpCur[TrType] += (float)DF.pDt.DataTrHpMax[TrType] * 自愈阀 * 0.068f;
			UIManageCC.Instance.飙血ShowFloatingText(ScrTrM.Ins.Tr_z[TrType].transform.position, "自愈+" + (int)(DF.pDt.DataTrHpMax[TrType] * 自愈阀 * 0.069f), "自愈", new Color(0f, 255f, 0f), 0.5f, 2);
			if (Utils.TimeDic.ContainsKey("自愈" + base.gameObject.name))
			{
				Utils.TimeDic.Remove("自愈" + base.gameObject.name);
			}
		}
		// Logs and calls FreezeAC(10f) when DataTrAttSP exceeds DataTrAttSP_yg minus AttSP_ygPwNum
		// by 2 or more. For example yg 5, PwNum 1 and SP 6 give -2.
		if (DF.pDt.DataTrAttSP_yg[TrType] - DF.pDt.AttSP_ygPwNum[TrType] - DF.pDt.DataTrAttSP[TrType] <= -2.0)
		{
			Debug.LogError("外挂处理 = 5");
			GameManager.Instance.FreezeAC(10f);
		}
		// Checks the rage and HP-cap skills only once per second, using a timer keyed by the
		// object name.
		if (Utils.GetTimeDicByKey(base.gameObject.name + "1秒CD用于updata中减慢刷新频率的", 1f, "倒计时") <= 0f)
		{
			List<int> list = DF.pDt.Sklist[TrType];
			if (Utils.YFHaveSkId(17121, list))
			{
				激怒百分比 = Utils.某技能每个等级_加持属性类型_系数之合(17121, list, new float[3] { 1.112f, 1.211f, 1.311f });
				// Counts the steps of missing HP at 12.54% each, and the +0.01 keeps the division
				// away from zero. With HpCur 500 of max 1000, (1-0.49999)/0.1254 truncates to 3,
				// so the rage base is tripled.
				int rageSteps = (int)((1.0 - attr.HpCur / (DF.pDt.DataTrHpMax[TrType] + 0.01f)) / 0.1254f);
				if (rageSteps >= 1)
				{
					激怒百分比 *= rageSteps;
				}
				else
				{
					激怒百分比 = 1f;
				}
			}
			// Caps HpCur at a fraction chosen from 0.9, 0.8 or 0.4 by skill level, but only while
			// HP is above 90%. So at the 0.8 fraction, HP between 80% and 90% is left as it is.
			if (attr.HpCur > attr.HpMax * 0.9f && Utils.YFHaveSkId(13001, list))
			{
				float blByLv = Utils.GetBlByLv(Utils.GetSkLv(13001, list), new float[3] { 0.9f, 0.8f, 0.4f });
				if (attr.HpCur > blByLv * attr.HpMax)
				{
					attr.HpCur = blByLv * attr.HpMax;
				}
			}
		}
		// The effective attack rate, in attacks per second. A rate of 0.1 or less never attacks.
		float attackRate = (float)DF.pDt.DataTrAttSP[TrType] * 激怒百分比 * 前戏加成Sp;
		if (!(attackRate <= 0.1f))
		{
			// The cooldown is 0.999/rate seconds, so a rate of 2 gives about 0.5 s.
			float cooldownLeft = Utils.GetTimeDicByKey("TowerCC_CD" + base.gameObject.name, 0.999f / attackRate, "剩余时间百分比");
			if (!(cooldownLeft > 0f))
			{
				// Runs the same consistency check on range as the one on attack speed above.
				if (DF.pDt.DataTrAttRG_yg[TrType] - DF.pDt.AttRG_ygPwNum[TrType] - DF.pDt.DataTrAttRG[TrType] <= -2.0)
				{
					GameManager.Instance.FreezeAC(10f);
				}
				UpdateTrAtt();
				nextSendTickCount = Environment.TickCount + 80;
			}
		}
	}

	private void UpdateTrAtt()
	{
		if (!能力激活阀)
		{
			return;
		}
		List<ScrEy> ableAttRGEys = enemyManager.GetAbleAttRGEys(base.transform, (float)DF.pDt.DataTrAttRG[TrType]);
		// The sun visuals play whenever this runs, even when no enemy is in range.
		if (TrType == 0 && QualityAndChartletManger.Instance.爆射特效)
		{
			AudioManager.Instance.PlaySpecalAudioEffect("TrSunHit", 0.1f * 根据攻速算出音量比例(TrType), 1f, "TrSunHit");
			string 特效名称 = "eff_SunBullet";
			if (DF.pDt.DataTrAttSP[0] >= 6.0 || DF.pDt.DataTrAttRG[0] >= 10.0)
			{
				特效名称 = "eff_SunBullet_简化";
			}
			// At speed 10 or more, or range 25 or more, the persistent eff_1 scaled to the range
			// replaces the pooled bullet. It is re-enabled at most once per 2 s timer.
			if (DF.pDt.DataTrAttSP[0] >= 10.0 || DF.pDt.DataTrAttRG[0] >= 25.0)
			{
				if (Utils.GetTimeDicByKey("临时给sunTr做一个延迟", 2f, "倒计时") <= 0f)
				{
					eff_1.gameObject.SetActive(value: true);
					float rangeScale = (float)DF.pDt.DataTrAttRG[0];
					eff_1.transform.localScale = new Vector3(rangeScale, rangeScale, rangeScale);
				}
			}
			else
			{
				GameObject bulletEffect = ScrPoolManger.instance.OutPool(特效名称, GameController.Instance.eff_center, 1f);
				bulletEffect.transform.position = base.transform.position;
				float rangeScale = (float)DF.pDt.DataTrAttRG[0];
				bulletEffect.transform.localScale = new Vector3(rangeScale, rangeScale, rangeScale);
			}
			eff_头部.Play();
		}
		// With no target in range the cooldown entry stays in place and nothing is counted or
		// damaged.
		if (ableAttRGEys.Count <= 0)
		{
			return;
		}
		string key = "TowerCC_CD" + base.gameObject.name;
		if (Utils.TimeDic.ContainsKey(key))
		{
			Utils.TimeDic.Remove(key);
		}
		List<int> list = DF.pDt.Sklist[TrType];
		int hitCount = 1;
		int splitCount = GameData.JCZX_分裂箭_业务逻辑(list);
		int chainCount = GameData.连环_业务逻辑(list);
		// Hits per attack equal split times chain. Any chain other than 1 cuts damage per hit to
		// about 23%, so split 2 and chain 3 give 6 hits at 0.232.
		hitCount = splitCount * chainCount;
		float damageRatio = 1f;
		if (chainCount != 1)
		{
			damageRatio = 0.2321121f;
		}
		if (Utils.YFHaveSkId(16001, list))
		{
			float healRate = Utils.某技能每个等级系数之合(16001, list, new float[3] { 0.00292345f, 0.0049458f, 0.00911455f });
			// Heals every living tower in the four slots by this tower's max HP times the rate,
			// plus 30. Max HP 10000 at rate 0.0049458 heals 79.458 and shows +79.
			for (int i = 0; i < 4; i++)
			{
				if (DF.playerData.HpCur[i] > 0.0)
				{
					float healAmount = (float)(DF.pDt.DataTrHpMax[TrType] * healRate + 30.0);
					DF.playerData.HpCur[i] += healAmount;
					UIManageCC.Instance.飙血ShowFloatingText(ScrTrM.Ins.Tr_z[i].transform.position, "+" + (int)healAmount, "辐照", new Color(0f, 255f, 0f), 0.5f, 2);
				}
			}
		}
		if (Utils.YFHaveSkId(11081, list))
		{
			int skLv = Utils.GetSkLv(11081, list);
			ScrTr scrTr = ScrTrM.Ins.Tr_z[TrType];
			ScrTrM.Ins.前戏次数[TrType]++;
			// Adds about 2.9% for every 5 attacks, using integer division, capped at 1.31, 1.51 or
			// 1.75 for levels 1 to 3. A count of 25 gives about 1.146.
			scrTr.前戏加成Sp = (ScrTrM.Ins.前戏次数[TrType] / 5) * 0.02921113f + 1f;
			if (skLv == 3 && scrTr.前戏加成Sp >= 1.75213f)
			{
				scrTr.前戏加成Sp = 1.75213f;
			}
			else if (skLv == 2 && scrTr.前戏加成Sp >= 1.51213f)
			{
				scrTr.前戏加成Sp = 1.51213f;
			}
			else if (skLv == 1 && scrTr.前戏加成Sp >= 1.31213f)
			{
				scrTr.前戏加成Sp = 1.31213f;
			}
		}
		攻击次数++;
		if (Utils.YFHaveSkId(17161, list))
		{
			float stackCap = Utils.某技能每个等级系数之合(17161, list, new float[3] { 15.3315f, 20.12215f, 25.1515f });
			int oldStacks = DF.Spot_领袖[TrType];
			// Stacks are the attack count divided by 30.123 and truncated, so 61 attacks give 2.
			// The cap comes from the skill level.
			DF.Spot_领袖[TrType] = (int)(攻击次数 / 30.123f);
			if (DF.Spot_领袖[TrType] >= stackCap)
			{
				DF.Spot_领袖[TrType] = (int)stackCap;
			}
			// DF.pDt is reloaded and the UI refreshed only when the stack count changes.
			if (oldStacks != DF.Spot_领袖[TrType])
			{
				DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
				ScrUIRightPanle.Instance.刷新塔的各项属性();
			}
		}
		switch (TrType)
		{
		case 0:
			// The sun tower damages every enemy in range and passes the full hit count to each
			// one.
			foreach (ScrEy item in ableAttRGEys)
			{
				item.SetHp(0, 1, 0, damageRatio, hitCount);
			}
			break;
		case 1:
		{
			// The parameter names are swapped, so this sorts farthest first. Distances 2, 5 and 8
			// end up ordered 8, 5, 2.
			ableAttRGEys.Sort((ScrEy b, ScrEy a) => Vector3.Distance(a.transform.position, base.transform.position).CompareTo(Vector3.Distance(b.transform.position, base.transform.position)));
			if (ableAttRGEys.Count <= hitCount)
			{
				hitCount = ableAttRGEys.Count;
			}
			if (QualityAndChartletManger.Instance.魔法特效)
			{
				AudioManager.Instance.PlaySpecalAudioEffect("TrManaHit", 0.2f * 根据攻速算出音量比例(TrType), 1f, "TrManaHit");
			}
			for (int j = 0; j < hitCount; j++)
			{
				if (QualityAndChartletManger.Instance.魔法特效)
				{
					ScrPoolManger.instance.OutPool("eff_mofaTr_hit", GameController.Instance.eff_center, 1f).transform.position = new Vector3(ableAttRGEys[j].transform.position.x, 0.5f, ableAttRGEys[j].transform.position.z);
				}
				ableAttRGEys[j].SetHp(1, 1, 0, damageRatio, 1);
			}
			break;
		}
		case 2:
			// Fast archers at an effective rate of 2 or more always use Skill5. Slower ones cycle
			// through six triggers.
			if (DF.pDt.DataTrAttSP[TrType] * 激怒百分比 * 前戏加成Sp >= 2.0)
			{
				animator_.SetTrigger("Skill5");
				break;
			}
			animator_.SetTrigger(半藏播放Atk名 + 半藏播放Atk摆动值);
			半藏播放Atk摆动值++;
			if (半藏播放Atk摆动值 > 3)
			{
				半藏播放Atk摆动值 = 1;
				半藏播放Atk名 = ((半藏播放Atk名 == "Attack") ? "Skill" : "Attack");
			}
			break;
		case 3:
		{
			// The bomb radius grows linearly with attack. An attack of 50000 gives about 5.5, and
			// anything at or below about 22222 is clamped to 3.
			大炮_BombRG = (float)(9.0000903583131738E-05 * DF.pDt.DataTrAtt[3] + 0.99990999698638916);
			if (大炮_BombRG <= 3f)
			{
				大炮_BombRG = 3f;
			}
			if (大炮_BombRG >= 10f)
			{
				大炮_BombRG = 10f;
			}
			ableAttRGEys.Sort((ScrEy a, ScrEy b) => Vector3.Distance(a.transform.position, base.transform.position).CompareTo(Vector3.Distance(b.transform.position, base.transform.position)));
			int index = 0;
			// The crowd search costs candidates times all enemies, so above 60 targets the nearest
			// one is used.
			if (ableAttRGEys.Count <= 60)
			{
				index = 找出最扎堆的可攻击敌人Id(ableAttRGEys, enemyManager.AllEnemys, 大炮_BombRG);
			}
			头部LookAt.LookAt(ableAttRGEys[index].transform.position);
			if (QualityAndChartletManger.Instance.半藏弓箭)
			{
				float volume = 0.6f;
				if (DF.playerData.layer == 4)
				{
					volume = 2.5f;
				}
				AudioManager.Instance.PlaySpecalAudioEffect("Tr大炮_" + Utils.GetR(1, 7), volume * 根据攻速算出音量比例(TrType), 1f, "Tr大炮_");
				string 特效名称2 = "eff_Tr_3_hit";
				if (DF.pDt.DataTrAttSP[3] >= 3.0)
				{
					特效名称2 = "eff_Tr_3_hit_简化";
				}
				GameObject hitEffect = ScrPoolManger.instance.OutPool(特效名称2, GameController.Instance.eff_center, 1f);
				hitEffect.transform.SetPositionAndRotation(new Vector3(ableAttRGEys[index].transform.position.x, 0f, ableAttRGEys[index].transform.position.z), Quaternion.Euler(0f, 0f, 0f));
			}
			// Iterates from the end so that removals at or after i during SetHp don't shift
			// entries still to visit. The splash also hits enemies outside the tower's range.
			for (int i = enemyManager.AllEnemys.Count - 1; i >= 0; i--)
			{
				if (Vector3.Distance(ableAttRGEys[index].transform.position, enemyManager.AllEnemys[i].transform.position) <= 大炮_BombRG)
				{
					DF.DataTrAttValue[3] += (long)DF.pDt.DataTrAtt[TrType];
					enemyManager.AllEnemys[i].SetHp(3, 1, 0, damageRatio, hitCount);
				}
			}
			break;
		}
		}
	}

	private void Event太阳塔攻击前检测是否有敌人打断动画()
	{
		太阳塔旋转速 = 0f;
		if (enemyManager.GetAbleAttRGEys(base.transform, (float)DF.pDt.DataTrAttRG[TrType]).Count <= 0)
		{
			// With no target the sun animator freezes and the idle spin in Update takes over until
			// SetSunAnimatorSpeed restarts it.
			animator_.speed = 0f;
			太阳塔是否有攻击目标 = false;
		}
		else
		{
			太阳塔是否有攻击目标 = true;
		}
	}

	public void EventBanZang(string cSkillName)
	{
		// Speeds the animation up with attack speed. At 5 it gives 5/10.01+1, about 1.5, and below
		// 2 the current speed is kept.
		if (DF.pDt.DataTrAttSP[TrType] >= 90.5)
		{
			animator_.speed = 9.5f;
		}
		else if (DF.pDt.DataTrAttSP[TrType] >= 2.0)
		{
			animator_.speed = (float)(DF.pDt.DataTrAttSP[TrType] / 10.01f + 1.0);
		}
		float eT = 10f;
		string key = "eff_jian_re_TY";
		// Unmatched clip names keep the default lifetime of 10.
		switch (cSkillName)
		{
		case "Attack1":
		case "Attack2":
		case "Attack3":
		case "Skill5":
			eT = 5f;
			break;
		case "skill1":
		case "skill2":
			eT = 10f;
			break;
		case "Skill3":
			eT = 15f;
			break;
		case "Skill4":
			eT = 20f;
			break;
		}
		List<ScrEy> ableAttRGEys = enemyManager.GetAbleAttRGEys(base.transform, (float)DF.pDt.DataTrAttRG[TrType]);
		// With nothing in range, AllEnemys is sorted in place and the nearest enemy anywhere
		// becomes the target.
		if (ableAttRGEys.Count <= 0)
		{
			animator_.speed = 1f;
			if (enemyManager.AllEnemys.Count <= 0)
			{
				return;
			}
			enemyManager.AllEnemys.Sort((ScrEy a, ScrEy b) => Vector3.Distance(a.transform.position, base.transform.position).CompareTo(Vector3.Distance(b.transform.position, base.transform.position)));
			ableAttRGEys.Add(enemyManager.AllEnemys[0]);
		}
		List<int> list = DF.pDt.Sklist[TrType];
		int hitCount = 1;
		int splitCount = GameData.JCZX_分裂箭_业务逻辑(list);
		int chainCount = GameData.连环_业务逻辑(list);
		hitCount = splitCount * chainCount;
		float damageRatio = 1f;
		if (chainCount != 1)
		{
			damageRatio = 0.2321121f;
		}
		// In the low-render path no arrows are spawned. Hidden hits are scheduled after a random
		// delay set by the nearest target's distance, so 7 units away gives 1 to 2 s.
		if (!DF.Eff_弓箭高渲染 && ScrEyM.Ins.当前刷波类型 == 0)
		{
			int hiddenArrowCount = 根据攻速_敌人数分析出能射出多少箭((float)DF.pDt.DataTrAttSP[TrType], ableAttRGEys.Count) * hitCount;
			float min = 1f;
			float max = 2f;
			ableAttRGEys.Sort((ScrEy a, ScrEy b) => Vector3.Distance(a.transform.position, base.transform.position).CompareTo(Vector3.Distance(b.transform.position, base.transform.position)));
			if (Vector3.Distance(base.transform.position, ableAttRGEys[0].transform.position) < 5f)
			{
				min = 0.3f;
				max = 0.8f;
			}
			else if (Vector3.Distance(base.transform.position, ableAttRGEys[0].transform.position) < 10f)
			{
				min = 1f;
				max = 2f;
			}
			else if (Vector3.Distance(base.transform.position, ableAttRGEys[0].transform.position) < 15f)
			{
				min = 3f;
				max = 5f;
			}
			else
			{
				min = 4f;
				max = 8f;
			}
			for (int i = 0; i < hiddenArrowCount; i++)
			{
				Invoke("补丁半藏_隐形箭", Utils.GetR(min, max));
			}
		}
		else
		{
			AudioManager.Instance.PlaySpecalAudioEffect("Tr半藏" + Utils.GetR(1, 15), 1.2f * 根据攻速算出音量比例(TrType), 1.5f, "Tr半藏");
			eff_头部.Play();
			int arrowCount = 根据攻速_敌人数分析出能射出多少箭((float)DF.pDt.DataTrAttSP[TrType], ableAttRGEys.Count);
			GameObject[] arrows = new GameObject[arrowCount];
			int R = Utils.GetR(0, ableAttRGEys.Count);
			Vector3 position = ableAttRGEys[R].transform.position;
			position.y = 头部.position.y;
			头部.LookAt(position);
			// Spawns arrowCount times hitCount pooled arrows, all aimed at the same target R.
			// arrows[j] is overwritten on each inner pass.
			for (int j = 0; j < arrowCount; j++)
			{
				for (int k = 0; k < hitCount; k++)
				{
					arrows[j] = ScrPoolManger.instance.OutPool(key, false);
					if (!(arrows[j] == null))
					{
						arrows[j].transform.SetParent(GameController.Instance.eff_center);
						arrows[j].transform.position = eff_jian_res_.transform.position;
						arrows[j].GetComponent<ScrPaoWuXian_TY>().SetJian所有属性_新建(this, ableAttRGEys[R], damageRatio, eT);
					}
				}
			}
		}
	}

	public void SetSunAnimatorSpeed()
	{
		// The condition reduces to TrType 0 with a non-null animator.
		if ((TrType != 0 || !(animator_ == null)) && TrType == 0)
		{
			animator_.speed = (float)DF.pDt.DataTrAttSP[TrType];
		}
	}

	/// <summary>
	/// Faster attacks play quieter sounds, so speed 2.5 returns 0.28. Tower indices outside 0 to 3
	/// return 1.
	/// </summary>
	private float 根据攻速算出音量比例(int TrOder)
	{
		if (TrOder > 3 || TrOder < 0)
		{
			return 1f;
		}
		if (DF.pDt.DataTrAttSP[TrOder] >= 5.0)
		{
			return 0.13f;
		}
		if (DF.pDt.DataTrAttSP[TrOder] >= 4.0)
		{
			return 0.17f;
		}
		if (DF.pDt.DataTrAttSP[TrOder] >= 3.0)
		{
			return 0.22f;
		}
		if (DF.pDt.DataTrAttSP[TrOder] >= 2.0)
		{
			return 0.28f;
		}
		if (DF.pDt.DataTrAttSP[TrOder] >= 1.0)
		{
			return 0.33f;
		}
		if (DF.pDt.DataTrAttSP[TrOder] >= 0.6499999761581421)
		{
			return 0.5f;
		}
		if (DF.pDt.DataTrAttSP[TrOder] >= 0.4000000059604645)
		{
			return 1f;
		}
		return 2f;
	}

	private void 补丁半藏_隐形箭()
	{
		enemyManager.AllEnemys.Sort((ScrEy a, ScrEy b) => Vector3.Distance(a.transform.position, base.transform.position).CompareTo(Vector3.Distance(b.transform.position, base.transform.position)));
		if (enemyManager.AllEnemys.Count <= 0)
		{
			return;
		}
		int targetIndex = 0;
		// Picks a random enemy among the nearest 10, or among all enemies when there are fewer.
		targetIndex = ((enemyManager.AllEnemys.Count >= 10) ? Utils.GetR(0, 10) : Utils.GetR(0, enemyManager.AllEnemys.Count));
		// Hits the random pick when it lies within range plus 1. Otherwise it hits the nearest
		// enemy if that one is in range, and otherwise nothing.
		if (Vector3.Distance(base.transform.position, enemyManager.AllEnemys[targetIndex].transform.position) < DF.pDt.DataTrAttRG[2] + 1.0)
		{
			AudioManager.Instance.PlayAudioEffect("etfx_explosion_gas_", 0.2f, 2f, "etfx_explosion_gas_");
			enemyManager.AllEnemys[targetIndex].transform.GetComponent<ScrEy>().SetHp(2, 1, 0, 1f, 1);
		}
		else if (Vector3.Distance(base.transform.position, enemyManager.AllEnemys[0].transform.position) < DF.pDt.DataTrAttRG[2] + 1.0)
		{
			AudioManager.Instance.PlayAudioEffect("etfx_explosion_gas_", 0.2f, 2f, "etfx_explosion_gas_");
			enemyManager.AllEnemys[0].transform.GetComponent<ScrEy>().SetHp(2, 1, 0, 1f, 1);
		}
	}

	private int 找出最扎堆的可攻击敌人Id(List<ScrEy> clsAbleAtkEnemy_list, List<ScrEy> cAllEnemys, float cBombRG)
	{
		// Each candidate's count includes every enemy within the bomb radius, itself included. The
		// index with the highest count is returned.
		int[] crowdCounts = new int[clsAbleAtkEnemy_list.Count];
		for (int i = 0; i < clsAbleAtkEnemy_list.Count; i++)
		{
			for (int j = 0; j < cAllEnemys.Count; j++)
			{
				if (Vector3.Distance(cAllEnemys[j].transform.position, clsAbleAtkEnemy_list[i].transform.position) <= cBombRG)
				{
					crowdCounts[i]++;
				}
			}
		}
		return Utils.GetMaxID(crowdCounts);
	}

	private int 根据攻速_敌人数分析出能射出多少箭(float cSP, int cEnemy数)
	{
		// The arrow count is the speed divided by 10 plus a sixth of the speed, truncated. Speed
		// 30 gives 2 and speed 60 gives 3, and the result is then limited to the enemy count with
		// a minimum of 1.
		int arrowCount = (int)(cSP / (10f + cSP / 6f));
		if (arrowCount >= cEnemy数)
		{
			arrowCount = cEnemy数;
		}
		if (arrowCount <= 0)
		{
			arrowCount = 1;
		}
		return arrowCount;
	}

	public void 显示隐藏_头部_并控制塔的激活(bool cBool)
	{
		if (cBool)
		{
			// Activation waits 3.3 s, while deactivation happens at once and cancels any pending
			// activation.
			Invoke("InvokeTr头部和激活能力_打开", 3.3f);
		}
		else
		{
			InvokeTr头部和激活能力_关闭();
		}
	}

	private void InvokeTr头部和激活能力_打开()
	{
		能力激活阀 = true;
		头部.gameObject.SetActive(value: true);
		DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
	}

	private void InvokeTr头部和激活能力_关闭()
	{
		CancelInvoke("InvokeTr头部和激活能力_打开");
		能力激活阀 = false;
		头部.gameObject.SetActive(value: false);
	}

	public void LoadHpCur(double cHpCur, bool c是否播特效 = true)
	{
		// Shows floating text and the heal effect only for an increase, and only when c是否播特效 is
		// true.
		if (c是否播特效 && cHpCur > attr.HpCur)
		{
			UIManageCC.Instance.飙血ShowFloatingText(base.transform.position, "+" + (int)(cHpCur - attr.HpCur), "未知", new Color(0f, 255f, 0f), 0.5f, 2);
			if (DF.Eff_飙血特效)
			{
				GameObject gameObject = ScrPoolManger.instance.OutPool("eff_回血", GameController.Instance.eff_center, 2f);
				gameObject.transform.localScale = new Vector3(5f, 5f, 5f);
				gameObject.transform.position = base.transform.position;
			}
		}
		attr.HpCur = cHpCur;
	}

	public void Set自愈阀(int cInt)
	{
		自愈阀 = cInt;
	}

	public void 设置说话(string c说话内容)
	{
		UIManageCC.Instance.MsgShowFloatingText(气泡, MsgBox.think, c说话内容, Color.white, 0.3f, 0f);
	}

	public void SetAttr(TempTowerAttr cAtt)
	{
		attr = cAtt;
		LoadHpCur(cAtt.HpMax, c是否播特效: false);
		// Types other than the four listed leave TrType unchanged.
		switch (attr.Type)
		{
		case TowerType.太阳塔:
			TrType = 0;
			break;
		case TowerType.魔法塔:
			TrType = 1;
			break;
		case TowerType.弓箭塔:
			TrType = 2;
			break;
		case TowerType.大炮塔:
			TrType = 3;
			break;
		}
		int layer = DF.playerData.layer;
		// Registers the tower as alive when the layer matches it: layer 1 the sun, 2 magic, 3
		// archer, 4 or more the cannon, and 5 or more every tower.
		if ((layer == 1 && TrType == 0) || (layer == 2 && TrType == 1) || (layer == 3 && TrType == 2) || (layer >= 4 && TrType == 3) || layer >= 5)
		{
			ScrTrM.Ins.增减存活塔List_YW(this, 1);
		}
	}
}
