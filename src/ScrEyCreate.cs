/*
 * Builds one enemy wave per call: it picks unit names for a layer, derives each unit's stats from
 * the layer and wave mode, lays out spawn points, and starts one coroutine per unit that pulls it
 * from the pool after a staggered delay. CreateEy is the entry point. It sets 正在生产中, then
 * schedules 取消_正在生产中 to clear the flag after every delay plus one second and to record ScrEyM's
 * live enemy count. fbType picks one of three modes (0, 1, 2) that change unit count, layout and
 * HP/attack scaling. The part-range and arms-ratio helpers at the end are public and take no part
 * in CreateEy's path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;

public class ScrEyCreate : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so a later instance that wakes replaces an earlier one.
	/// </summary>
	public static ScrEyCreate Ins;

	/// <summary>
	/// Incremented once per spawned unit and passed to it as its id. Nothing in this class resets
	/// it, so ids keep rising across waves.
	/// </summary>
	private int ID_lj;

	public List<GameObject> EnemyObj_high_list;

	public List<GameObject> EnemyObj_low__list;

	public List<GameObject> EnemyObj_list;

	public List<GameObject> EnemyObj_list_Low;

	public bool 正在生产中 = false;

	private float[] ls_z;

	/// <summary>
	/// Cached from ScrEyM.Ins in Start and used by the spawn coroutine, so waves must not start
	/// spawning before Start has run.
	/// </summary>
	private ScrEyM enemyManage;

	/// <summary>
	/// Counts calls to CreateEy and wraps: after it passes 15 it goes back to 0, so it stays within
	/// 0–15.
	/// </summary>
	private int ls_LJ;

	/// <summary>
	/// When false, CreateEy returns at once without setting 正在生产中 or spawning anything.
	/// </summary>
	public bool 生产线阀 = true;

	protected void Awake()
	{
		Ins = this;
	}

	private void Start()
	{
		enemyManage = ScrEyM.Ins;
	}

	/// <summary>
	/// Compares the layer with DF.playerData.DataBoNum_yg - 999. Example: a stored value of 1049
	/// gives 50; layer 48 triggers the first check, while 49 and 50 do not. Layer 330 or more
	/// triggers the second check. Both checks can fire in one call, and each one logs and calls
	/// FreezeAC(10f).
	/// </summary>
	private void YgYw(int c层数)
	{
		if (DF.playerData.DataBoNum_yg - 999 != c层数 && c层数 <= DF.playerData.DataBoNum_yg - 999 - 2)
		{
			Debug.LogError("外挂处理 = 2");
			GameManager.Instance.FreezeAC(10f);
		}
		if (c层数 >= 330)
		{
			Debug.LogError("外挂处理 = 2_1");
			GameManager.Instance.FreezeAC(10f);
		}
	}

	/// <summary>
	/// Returns three ints. Example, layer 25, fbType 1: layer / 10 is integer division, giving 2,
	/// and 2 / 3.01 ≈ 0.66, so [1] = 3 and [2] = 2 + 3 = 5. For fbType 0 with a non-negative layer,
	/// [1] + [2] is at least 15, so the clamp below always sets them to 5 and 8.
	/// </summary>
	private int[] GetBaseRgAndRondomRg(int layer, int fbType, int fbBoNum)
	{
		int[] result = new int[3] { 1, 1, 1 };
		result[0] = layer * layer * Utils.Get10进制_个位数(layer) + 1;
		result[1] = (int)(3f + (float)(layer / 10) / 3.01f);
		result[2] = (int)(2f + (float)(layer / 10) / 3.01f);
		if (fbType == 0)
		{
			result[1] += 2 + layer * 2;
			result[2] += 8 + layer * 2;
			result[0] = layer * layer * Utils.Get10进制_个位数(layer) / 5;
		}
		else if (fbType == 1)
		{
			result[0] *= 4;
			result[2] += 3;
		}
		else if (fbType == 2)
		{
			result[1] = 3 + (Utils.Get10进制_个位数(fbBoNum) + 1) / 4;
			result[2] = 2 + (Utils.Get10进制_个位数(fbBoNum) + 1) / 4;
			// The multiplication and the division by 20 are integer operations, so the result is
			// truncated.
			result[0] = result[0] * fbBoNum / 20;
		}
		if (result[2] + result[1] >= 12)
		{
			result[1] = 5;
			result[2] = 8;
		}
		return result;
	}

	/// <summary>
	/// The first line is evaluated in int arithmetic, so the division by 10 truncates before the
	/// value becomes a float. Example, layer 0: 0 + 0 + 20 = 20, and fbType 0 divides that to 4.
	/// With fbType 2 and fbBoNum 0 the value becomes 0, and the floor below lifts it to 1.
	/// </summary>
	private float 处理基本值(int layer, int fbType, int fbBoNum)
	{
		float baseValue = layer * layer * Utils.Get10进制_个位数(layer) / 10 + layer * 20 + 20;
		if (fbType == 0)
		{
			baseValue /= 5f;
		}
		else if (fbType == 1)
		{
			baseValue *= 2f;
		}
		else if (fbType == 2)
		{
			baseValue = baseValue * (float)fbBoNum / 20f;
		}
		if (baseValue <= 1f)
		{
			baseValue = 1f;
		}
		return baseValue;
	}

	/// <summary>
	/// Reached only through Invoke by its string name, so renaming the method silently stops the
	/// flag from clearing.
	/// </summary>
	private void 取消_正在生产中()
	{
		正在生产中 = false;
		ScrEyM.Ins.每次生产完成后的场上人口数 = ScrEyM.Ins.AllEnemys.Count;
	}

	/// <summary>
	/// Spawns one wave. The order matters: the check, then the flag, then the layer check, then the
	/// count budget, names, positions, the delayed flag reset, and finally one coroutine per unit.
	/// goBossBoNum only affects fbType 1.
	/// </summary>
	public void CreateEy(int layer, int fbType, int fbBoNum = 0, int goBossBoNum = 0)
	{
		if (!生产线阀)
		{
			return;
		}
		正在生产中 = true;
		// Runs before any unit is built, and it does not stop the wave from being produced.
		YgYw(layer);
		ls_LJ++;
		if (ls_LJ > 15)
		{
			ls_LJ = 0;
		}
		int unitDigit = Utils.Get10进制_个位数(layer);
		// The base attack is clamped to at least 1, so layer 0 or 1 still yields attack 2 after
		// GetattributeByType adds 1.
		int baseAtk = layer * unitDigit;
		if (baseAtk <= 1)
		{
			baseAtk = 1;
		}
		float blBy淤泥 = GameData.GetBlBy淤泥();
		float baseHp = 处理基本值(layer, fbType, fbBoNum);
		// This is a population budget, not the final unit count. It is replaced by the actual
		// number of drawn names further down.
		int enemyCount = layer + 30;
		if (fbType == 0)
		{
			enemyCount = 7 * DF.Eff_小兵数量;
		}
		else if (fbType == 1)
		{
			// Example: layer 3 gives 73, which is divided by 3 to 24. Layers from 80 up are capped
			// at 150. Every fbType 1 call also decrements ScrEyM's remaining-wave counter.
			enemyCount = 70 + layer;
			if (enemyCount >= 150)
			{
				enemyCount = 150;
			}
			ScrEyM.Ins.Boss阶段剩余波数--;
			if (layer == 3)
			{
				enemyCount /= 3;
			}
		}
		else if (fbType == 2)
		{
			enemyCount = 22;
		}
		EyCreatRes eyCreatRes = 根据层数返回一组兵(layer, enemyCount);
		// The number of drawn names can be below the budget when units weigh more than 1
		// population. At least one name is needed for the [0] lookup below, so the budget must be
		// positive.
		enemyCount = eyCreatRes.EyNameList.Count;
		ScrEyM.Ins.每波敌人数量.Add(enemyCount);
		// Spacing comes from the first name only, so a mixed wave uses that one spacing for every
		// unit.
		float spacing = 根据兵种名返回间距(eyCreatRes.EyNameList[0]);
		float spawnInterval = 0.03f;
		// This is computed with 0.03 before fbType 2 lowers the interval to 0.005. Example, 22
		// units: the flag clears after 0.03 × 22 + 1 = 1.66 s, while the last unit spawns at 0.11
		// s.
		float finishDelay = spawnInterval * (float)enemyCount + 1f;
		List<Vector3> positions;
		// Modes 0 and 2 build an array at (0, 0, radius). Mode 0 uses radius 20, 26 when any enemy
		// is alive, or 32 when more than 30 are alive. Mode 2 uses fbBoNum as the radius.
		if (fbType == 0 || fbType == 2)
		{
			float c半径 = 20f;
			if (fbType == 2)
			{
				c半径 = fbBoNum;
				spawnInterval = 0.005f;
			}
			else if (ScrEyM.Ins.AllEnemys.Count > 30)
			{
				c半径 = 32f;
			}
			else if (ScrEyM.Ins.AllEnemys.Count > 0)
			{
				c半径 = 26f;
			}
			positions = Utils.根据坐标点生成阵列(new Vector3(0f, 0f, c半径), enemyCount, spacing);
		}
		else
		{
			// Every other fbType, including 1, places units in a ring around the origin. The last
			// argument uses the player's stored layer, not the layer parameter.
			positions = Utils.在目标周围生成一圈敌人(Vector3.zero, enemyCount, Utils.GetR(1, 3), spacing, DF.playerData.layer / 15 + 8);
		}
		if (fbType == 0)
		{
			DF.当前层数怪物最大数量 = enemyCount * 3;
		}
		else if (fbType == 1 || fbType == 2)
		{
			DF.当前层数怪物最大数量 = enemyCount;
		}
		Invoke("取消_正在生产中", finishDelay);
		float spawnDelay = 0f;
		int bossIndex = -1;
		if (fbType == 1)
		{
			// Only fbType 1 picks a boss slot. Other modes keep -1, so no index matches.
			bossIndex = Utils.GetR(0, enemyCount);
		}
		for (int i = 0; i < enemyCount; i++)
		{
			ID_lj++;
			// The delay grows before it is used, so even the first unit waits one interval.
			spawnDelay += spawnInterval;
			string enemyName = eyCreatRes.EyNameList[i];
			AttributeEy attributeEy = GetattributeByType(enemyName, baseHp, baseAtk, layer);
			// For fbType 1 below layer 150, none of these three branches apply.
			if (fbType == 1 && layer >= 150)
			{
				attributeEy.Atk *= (float)Utils.Get10进制_个位数(layer - 150);
				attributeEy.MoveSP += Utils.GetR(0f, Utils.Get10进制_个位数(layer - 150)) / 4.1f;
				attributeEy.HP *= (float)Utils.Get10进制_个位数(layer - 150);
			}
			else if (fbType == 0)
			{
				attributeEy.Atk /= 3f;
			}
			else if (fbType == 2)
			{
				attributeEy.Atk = 1f;
			}
			// Applies to fbType 0 and to any value other than 1 and 2. Example: with DF.Eff_小兵数量
			// at 2, HP becomes HP × 5 + 2, truncated to an int.
			if (fbType != 1 && fbType != 2)
			{
				attributeEy.HP = (int)(attributeEy.HP * 20f / (float)(DF.Eff_小兵数量 * DF.Eff_小兵数量) + 2f);
			}
			if (i == bossIndex)
			{
				attributeEy.IsBoss = true;
			}
			attributeEy.FbType = fbType;
			if (attributeEy.IsBoss && attributeEy.FbType == 1)
			{
				attributeEy.Atk *= 3.5f;
				attributeEy.AtkRG *= 1.8f;
			}
			// Example: a return value of 3 gives 3 × 0.06667 + 0.7 ≈ 0.9, and 0 gives 0.7.
			float layerFactor = Utils.Get一串少于6位数的个位数(layer) * 0.06667f + 0.7f;
			attributeEy.SpotV2 = positions[i];
			attributeEy.HP = attributeEy.HP * layerFactor * DF.小兵血量倍数;
			attributeEy.Atk = attributeEy.Atk * blBy淤泥 * layerFactor;
			// Added after the boss multiplier, so the 1.8 factor applies to the pre-increment
			// range.
			attributeEy.AtkRG += 1f;
			if (fbType == 1)
			{
				// Example: goBossBoNum 4 gives a factor of 0.8 + 0.2 = 1.0, and 0 gives 0.8.
				attributeEy.Atk *= 0.8f + (float)goBossBoNum / 20f;
				attributeEy.HP *= 0.8f + (float)goBossBoNum / 20f;
			}
			// Any HP of ten million or more, or below 1, is replaced with this fixed value.
			if (attributeEy.HP >= 1.0E+07f || attributeEy.HP < 1f)
			{
				attributeEy.HP = 9000897.8f;
			}
			// Each unit gets its own coroutine and its own AttributeEy, because GetattributeByType
			// creates a new one on every call.
			StartCoroutine(组装组合生产单个敌人(attributeEy, layer, enemyName, ID_lj, spawnDelay));
		}
	}

	/// <summary>
	/// Waits the given delay, and under the listed conditions one extra frame, then takes the named
	/// object from the pool, positions it, adds it to the manager's list and initialises it.
	/// </summary>
	private IEnumerator 组装组合生产单个敌人(AttributeEy attributeEy, int c层数, string c兵种名称, int cId, float c延迟时间)
	{
		yield return new WaitForSeconds(c延迟时间);
		// During scene loading, before the guide flag is set, or during the boss preparation and
		// boss phases for non-boss waves, the unit waits one frame; it is spawned either way, as in
		// ScrEnemyCreateCC.
		if (GameManager.Instance.加载场景中阀 || !DF.playerData.Guide || ((DF.GoBoos时期_准备阀 || DF.GoBoos时期阀) && attributeEy.FbType != 1))
		{
			yield return null;
		}
		{
			ScrEy ulQuantity_enemy = ScrPoolManger.instance.OutPool(c兵种名称, true).GetComponent<ScrEy>();
			// Position and scale are set before reparenting. Unity's SetParent without a second
			// argument keeps world position, so reordering these lines changes where units appear.
			ulQuantity_enemy.transform.localPosition = new Vector3(attributeEy.SpotV2.x, 0f, attributeEy.SpotV2.z);
			ulQuantity_enemy.transform.localScale = new Vector3(1f, 1f, 1f);
			ulQuantity_enemy.transform.SetParent(GameController.Instance.小兵节点.transform);
			enemyManage.AllEnemys.Add(ulQuantity_enemy);
			int count = enemyManage.AllEnemys.Count;
			// The last element is the unit just added, because nothing else runs on the main
			// thread between the Add and this call.
			enemyManage.AllEnemys[count - 1].SetEnemyBrith_组合(attributeEy, cId, c兵种名称);
		}
	}

	/// <summary>
	/// Infantry, archer and mage names get spacing 1, mounted names get 3, WKz_21战车 gets 4, and any
	/// other name falls back to 2.
	/// </summary>
	private float 根据兵种名返回间距(string c兵种名称)
	{
		if (c兵种名称 == "WKz_001民兵" || c兵种名称 == "WKz_002民兵" || c兵种名称 == "WKz_011长枪" || c兵种名称 == "WKz_012长枪" || c兵种名称 == "WKz_101弓箭" || c兵种名称 == "WKz_102弓箭" || c兵种名称 == "WKz_041剑士" || c兵种名称 == "WKz_042剑士" || c兵种名称 == "WKz_051锤兵" || c兵种名称 == "WKz_052锤兵" || c兵种名称 == "WKz_061斧兵" || c兵种名称 == "WKz_062斧兵" || c兵种名称 == "WKz_201法师" || c兵种名称 == "WKz_202法师")
		{
			return 1f;
		}
		if (c兵种名称 == "WKz_301骑兵" || c兵种名称 == "WKz_302骑兵" || c兵种名称 == "WKz_311骑射" || c兵种名称 == "WKz_312骑射" || c兵种名称 == "WKz_321法骑" || c兵种名称 == "WKz_322法骑")
		{
			return 3f;
		}
		if (c兵种名称 == "WKz_21战车")
		{
			return 4f;
		}
		return 2f;
	}

	/// <summary>
	/// Layers up to 89 map to one name per band, and each band's last layer uses the second
	/// variant. From 90 to 299 the bands mix names. Zero and negative layers land in the first
	/// band. Example: layer 150 gives WKz_002民兵, WKz_042剑士 and WKz_312骑射.
	/// </summary>
	private List<string> 根据不同层数返回不同兵种(int c层数)
	{
		List<string> unitTypes = new List<string>();
		if (c层数 <= 4)
		{
			unitTypes.Add("WKz_001民兵");
		}
		else if (c层数 <= 5)
		{
			unitTypes.Add("WKz_002民兵");
		}
		else if (c层数 <= 8)
		{
			unitTypes.Add("WKz_011长枪");
		}
		else if (c层数 <= 9)
		{
			unitTypes.Add("WKz_012长枪");
		}
		else if (c层数 <= 18)
		{
			unitTypes.Add("WKz_041剑士");
		}
		else if (c层数 <= 19)
		{
			unitTypes.Add("WKz_042剑士");
		}
		else if (c层数 <= 28)
		{
			unitTypes.Add("WKz_051锤兵");
		}
		else if (c层数 <= 29)
		{
			unitTypes.Add("WKz_052锤兵");
		}
		else if (c层数 <= 38)
		{
			unitTypes.Add("WKz_061斧兵");
		}
		else if (c层数 <= 39)
		{
			unitTypes.Add("WKz_062斧兵");
		}
		else if (c层数 <= 48)
		{
			unitTypes.Add("WKz_101弓箭");
		}
		else if (c层数 <= 49)
		{
			unitTypes.Add("WKz_102弓箭");
		}
		else if (c层数 <= 58)
		{
			unitTypes.Add("WKz_201法师");
		}
		else if (c层数 <= 59)
		{
			unitTypes.Add("WKz_202法师");
		}
		else if (c层数 <= 68)
		{
			unitTypes.Add("WKz_301骑兵");
		}
		else if (c层数 <= 69)
		{
			unitTypes.Add("WKz_302骑兵");
		}
		else if (c层数 <= 78)
		{
			unitTypes.Add("WKz_311骑射");
		}
		else if (c层数 <= 79)
		{
			unitTypes.Add("WKz_312骑射");
		}
		else if (c层数 <= 88)
		{
			unitTypes.Add("WKz_321法骑");
		}
		else if (c层数 <= 89)
		{
			unitTypes.Add("WKz_322法骑");
		}
		else if (c层数 <= 98)
		{
			unitTypes.Add("WKz_042剑士");
			unitTypes.Add("WKz_101弓箭");
		}
		else if (c层数 <= 99)
		{
			unitTypes.Add("WKz_052锤兵");
			unitTypes.Add("WKz_312骑射");
			unitTypes.Add("WKz_322法骑");
		}
		else if (c层数 <= 148)
		{
			unitTypes.Add("WKz_012长枪");
			unitTypes.Add("WKz_302骑兵");
		}
		else if (c层数 <= 149)
		{
			unitTypes.Add("WKz_042剑士");
			unitTypes.Add("WKz_052锤兵");
			unitTypes.Add("WKz_202法师");
			unitTypes.Add("WKz_312骑射");
		}
		else if (c层数 <= 198)
		{
			unitTypes.Add("WKz_002民兵");
			unitTypes.Add("WKz_042剑士");
			unitTypes.Add("WKz_312骑射");
		}
		else if (c层数 <= 199)
		{
			unitTypes.Add("WKz_062斧兵");
			unitTypes.Add("WKz_012长枪");
			unitTypes.Add("WKz_302骑兵");
			unitTypes.Add("WKz_322法骑");
		}
		else if (c层数 <= 299)
		{
			unitTypes.Add("WKz_012长枪");
			unitTypes.Add("WKz_042剑士");
			unitTypes.Add("WKz_052锤兵");
			unitTypes.Add("WKz_102弓箭");
			unitTypes.Add("WKz_202法师");
			unitTypes.Add("WKz_312骑射");
			unitTypes.Add("WKz_322法骑");
		}
		// A separate if rather than else-if. The chain above ends at 299, so layers of 300 and up
		// get only these three names.
		if (c层数 >= 300)
		{
			unitTypes.Add("WKz_012长枪");
			unitTypes.Add("WKz_062斧兵");
			unitTypes.Add("WKz_322法骑");
		}
		return unitTypes;
	}

	/// <summary>
	/// Draws names at random until the summed population reaches the budget, or until the loop has
	/// run the budget's number of draws. Example: if every drawn name weighed 2, a budget of 40
	/// would stop after 20 names.
	/// </summary>
	private EyCreatRes 根据层数返回一组兵(int c层数, int c总人口)
	{
		EyCreatRes eyCreatRes = new EyCreatRes();
		List<string> unitTypes = 根据不同层数返回不同兵种(c层数);
		for (int i = 0; i < c总人口; i++)
		{
			// The list from the helper is never empty for any int layer, so this index always has
			// a range to draw from.
			string unitName = unitTypes[Utils.GetR(0, unitTypes.Count)];
			eyCreatRes.EyNameList.Add(unitName);
			eyCreatRes.人口 += Utils.Get人口By兵种(unitName);
			if (eyCreatRes.人口 >= c总人口)
			{
				break;
			}
		}
		return eyCreatRes;
	}

	/// <summary>
	/// Starts from HP = base + 1, Atk = base attack + 1, and 1 for each speed and range, then
	/// scales them by the per-name multipliers. An unknown name keeps the base values. For
	/// WKz_21战车, range also depends on the layer.
	/// </summary>
	private AttributeEy GetattributeByType(string ls_兵种名称, float ls_基本类型, int ls_基本Atk, int layer)
	{
		AttributeEy attributeEy = new AttributeEy();
		attributeEy.HP = ls_基本类型 + 1f;
		attributeEy.Atk = ls_基本Atk + 1;
		attributeEy.MoveSP = 1f;
		attributeEy.AtkSP = 1f;
		attributeEy.AtkRG = 1f;
		if (ls_兵种名称 == "WKz_001民兵")
		{
			attributeEy.HP *= 0.8f;
			attributeEy.Atk *= 0.8f;
			attributeEy.AtkRG *= 1f;
			attributeEy.AtkSP *= 0.8f;
			attributeEy.MoveSP *= 0.8f;
		}
		else if (ls_兵种名称 == "WKz_002民兵")
		{
			attributeEy.HP *= 1.3f;
			attributeEy.Atk *= 1.6f;
			attributeEy.AtkRG *= 1.4f;
			attributeEy.AtkSP *= 0.6f;
			attributeEy.MoveSP *= 1.1f;
		}
		else if (ls_兵种名称 == "WKz_011长枪")
		{
			attributeEy.HP *= 0.8f;
			attributeEy.Atk *= 1.5f;
			attributeEy.AtkRG *= 2.1f;
			attributeEy.AtkSP *= 0.5f;
			attributeEy.MoveSP *= 1f;
		}
		else if (ls_兵种名称 == "WKz_012长枪")
		{
			attributeEy.HP *= 1.6f;
			attributeEy.Atk *= 2f;
			attributeEy.AtkRG *= 2.5f;
			attributeEy.AtkSP *= 0.3f;
			attributeEy.MoveSP *= 0.7f;
		}
		else if (ls_兵种名称 == "WKz_041剑士")
		{
			attributeEy.HP *= 3f;
			attributeEy.Atk *= 1f;
			attributeEy.AtkRG *= 1f;
			attributeEy.AtkSP *= 1f;
			attributeEy.MoveSP *= 0.9f;
		}
		else if (ls_兵种名称 == "WKz_042剑士")
		{
			attributeEy.HP *= 4f;
			attributeEy.Atk *= 1.2f;
			attributeEy.AtkRG *= 1.4f;
			attributeEy.AtkSP *= 1.2f;
			attributeEy.MoveSP *= 1.3f;
		}
		else if (ls_兵种名称 == "WKz_051锤兵")
		{
			attributeEy.HP *= 0.7f;
			attributeEy.Atk *= 3f;
			attributeEy.AtkRG *= 1.5f;
			attributeEy.AtkSP *= 0.4f;
			attributeEy.MoveSP *= 0.9f;
		}
		else if (ls_兵种名称 == "WKz_052锤兵")
		{
			attributeEy.HP *= 1f;
			attributeEy.Atk *= 4f;
			attributeEy.AtkRG *= 2.2f;
			attributeEy.AtkSP *= 0.3f;
			attributeEy.MoveSP *= 0.75f;
		}
		else if (ls_兵种名称 == "WKz_061斧兵")
		{
			attributeEy.HP *= 2f;
			attributeEy.Atk *= 2f;
			attributeEy.AtkRG *= 1.5f;
			attributeEy.AtkSP *= 0.35f;
			attributeEy.MoveSP *= 0.9f;
		}
		else if (ls_兵种名称 == "WKz_062斧兵")
		{
			attributeEy.HP *= 2.5f;
			attributeEy.Atk *= 3f;
			attributeEy.AtkRG *= 2.5f;
			attributeEy.AtkSP *= 0.25f;
			attributeEy.MoveSP *= 0.75f;
		}
		else if (ls_兵种名称 == "WKz_101弓箭")
		{
			attributeEy.HP *= 0.4f;
			attributeEy.Atk *= 0.3f;
			attributeEy.AtkRG *= 5f;
			attributeEy.AtkSP *= 0.3f;
			attributeEy.MoveSP *= 1.6f;
		}
		else if (ls_兵种名称 == "WKz_102弓箭")
		{
			attributeEy.HP *= 0.6f;
			attributeEy.Atk *= 0.5f;
			attributeEy.AtkRG *= 8f;
			attributeEy.AtkSP *= 0.4f;
			attributeEy.MoveSP *= 1.3f;
		}
		else if (ls_兵种名称 == "WKz_201法师")
		{
			attributeEy.HP *= 0.2f;
			attributeEy.Atk *= 0.5f;
			attributeEy.AtkRG *= 7f;
			attributeEy.AtkSP *= 0.15f;
			attributeEy.MoveSP *= 0.7f;
		}
		else if (ls_兵种名称 == "WKz_202法师")
		{
			attributeEy.HP *= 0.3f;
			attributeEy.Atk *= 0.8f;
			attributeEy.AtkRG *= 12f;
			attributeEy.AtkSP *= 0.2f;
			attributeEy.MoveSP *= 0.9f;
		}
		else if (ls_兵种名称 == "WKz_301骑兵")
		{
			attributeEy.HP *= 2f;
			attributeEy.Atk *= 0.5f;
			attributeEy.AtkRG *= 1.8f;
			attributeEy.AtkSP *= 0.45f;
			attributeEy.MoveSP *= 2.5f;
		}
		else if (ls_兵种名称 == "WKz_302骑兵")
		{
			attributeEy.HP *= 8f;
			attributeEy.Atk *= 0.9f;
			attributeEy.AtkRG *= 2.8f;
			attributeEy.AtkSP *= 0.45f;
			attributeEy.MoveSP *= 1.7f;
		}
		else if (ls_兵种名称 == "WKz_311骑射")
		{
			attributeEy.HP *= 2.6f;
			attributeEy.Atk *= 0.6f;
			attributeEy.AtkRG *= 8f;
			attributeEy.AtkSP *= 0.2f;
			attributeEy.MoveSP *= 1.8f;
		}
		else if (ls_兵种名称 == "WKz_312骑射")
		{
			attributeEy.HP *= 4.8f;
			attributeEy.Atk *= 0.9f;
			attributeEy.AtkRG *= 10f;
			attributeEy.AtkSP *= 0.15f;
			attributeEy.MoveSP *= 1.5f;
		}
		else if (ls_兵种名称 == "WKz_321法骑")
		{
			attributeEy.HP *= 2f;
			attributeEy.Atk *= 1.2f;
			attributeEy.AtkRG *= 9f;
			attributeEy.AtkSP *= 0.25f;
			attributeEy.MoveSP *= 1.5f;
		}
		else if (ls_兵种名称 == "WKz_322法骑")
		{
			attributeEy.HP *= 3f;
			attributeEy.Atk *= 1.5f;
			attributeEy.AtkRG *= 13f;
			attributeEy.AtkSP *= 0.25f;
			attributeEy.MoveSP *= 1.7f;
		}
		else if (ls_兵种名称 == "WKz_21战车")
		{
			attributeEy.HP *= 0.1f;
			attributeEy.Atk *= 2f;
			attributeEy.AtkRG *= 2 + Utils.Get10进制_个位数(layer);
			attributeEy.AtkSP *= 0.3f;
			attributeEy.MoveSP *= 0.2f;
		}
		return attributeEy;
	}

	/// <summary>
	/// Returns the five upper bounds in the order partRange1 to partRange5. Only element [1] of
	/// each array is read. Example: layer 12 returns {1, 3, 2, 1, 2}. Layers above 89 get the same
	/// values as the 80–89 band.
	/// </summary>
	public int[] 根据层数返回不同部件的范围区间(int c层数)
	{
		int[] partRange1 = new int[2];
		int[] partRange2 = new int[2] { 1, 1 };
		int[] partRange3 = new int[2] { 1, 1 };
		int[] partRange4 = new int[2];
		int[] partRange5 = new int[2];
		if (c层数 <= 3)
		{
			partRange3[1] = 1;
			partRange5[1] = 1;
			partRange4[1] = 1;
			partRange1[1] = 0;
			partRange2[1] = 1;
		}
		else if (c层数 <= 5)
		{
			partRange3[1] = 2;
			partRange5[1] = 1;
			partRange4[1] = 1;
			partRange1[1] = 1;
			partRange2[1] = 2;
		}
		else if (c层数 <= 9)
		{
			partRange3[1] = 2;
			partRange5[1] = 2;
			partRange4[1] = 1;
			partRange1[1] = 2;
			partRange2[1] = 2;
		}
		else if (c层数 <= 14)
		{
			partRange3[1] = 2;
			partRange5[1] = 2;
			partRange4[1] = 1;
			partRange1[1] = 1;
			partRange2[1] = 3;
		}
		else if (c层数 <= 19)
		{
			partRange3[1] = 3;
			partRange5[1] = 2;
			partRange4[1] = 1;
			partRange1[1] = 2;
			partRange2[1] = 3;
		}
		else if (c层数 <= 29)
		{
			partRange3[1] = 3;
			partRange5[1] = 2;
			partRange4[1] = 1;
			partRange1[1] = 2;
			partRange2[1] = 4;
		}
		else if (c层数 <= 39)
		{
			partRange3[1] = 4;
			partRange5[1] = 3;
			partRange4[1] = 1;
			partRange1[1] = 3;
			partRange2[1] = 4;
		}
		else if (c层数 <= 49)
		{
			partRange3[1] = 5;
			partRange5[1] = 4;
			partRange4[1] = 2;
			partRange1[1] = 4;
			partRange2[1] = 5;
		}
		else if (c层数 <= 59)
		{
			partRange3[1] = 6;
			partRange5[1] = 5;
			partRange4[1] = 2;
			partRange1[1] = 5;
			partRange2[1] = 6;
		}
		else if (c层数 <= 69)
		{
			partRange3[1] = 7;
			partRange5[1] = 5;
			partRange4[1] = 2;
			partRange1[1] = 6;
			partRange2[1] = 7;
		}
		else if (c层数 <= 79)
		{
			partRange3[1] = 8;
			partRange5[1] = 5;
			partRange4[1] = 2;
			partRange1[1] = 7;
			partRange2[1] = 8;
		}
		else if (c层数 <= 89)
		{
			partRange3[1] = 9;
			partRange5[1] = 5;
			partRange4[1] = 2;
			partRange1[1] = 8;
			partRange2[1] = 8;
		}
		else
		{
			partRange3[1] = 9;
			partRange5[1] = 5;
			partRange4[1] = 2;
			partRange1[1] = 8;
			partRange2[1] = 8;
		}
		return new int[5] { partRange1[1], partRange2[1], partRange3[1], partRange4[1], partRange5[1] };
	}

	/// <summary>
	/// Returns six weights. Each base share is multiplied by its own random factor from GetR(0.2f,
	/// 1.8f), so the weights need not sum to 1. Base shares of 0 stay 0. Waves up to 5 return
	/// exactly {1, 0, 0, 0, 0, 0}, and bands 51–60 and 61–70 share the same values.
	/// </summary>
	public float[] GetArmsRatioByWaveNum(int waveNum)
	{
		float[] ratio = new float[6];
		if (waveNum <= 5)
		{
			ratio[0] = 1f;
			ratio[1] = 0f;
			ratio[2] = 0f;
			ratio[3] = 0f;
			ratio[4] = 0f;
			ratio[5] = 0f;
		}
		else if (waveNum <= 10)
		{
			ratio[0] = 0.8f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 20)
		{
			ratio[0] = 0.7f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 30)
		{
			ratio[0] = 0.6f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 40)
		{
			ratio[0] = 0.5f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 50)
		{
			ratio[0] = 0.4f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 60)
		{
			ratio[0] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 70)
		{
			ratio[0] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 80)
		{
			ratio[0] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 90)
		{
			ratio[0] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 100)
		{
			ratio[0] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 150)
		{
			ratio[0] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.2f * Utils.GetR(0.2f, 1.8f);
		}
		else
		{
			ratio[0] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.4f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.4f * Utils.GetR(0.2f, 1.8f);
		}
		return ratio;
	}

	/// <summary>
	/// Needs a ratio with at least six entries. Example: wave 1 gives 30, wave 10 gives 130, wave
	/// 15 gives 147, and from wave 16 the total is capped at 150.
	/// </summary>
	public int[] GetArmsListByWaveNumAndArmRatio(int waveNum, float[] ratio)
	{
		int total = (int)(Math.Log10(waveNum) * 100.0) + 30;
		if (total >= 150)
		{
			total = 150;
		}
		int[] counts = new int[6] { 1, 0, 0, 0, 0, 0 };
		for (int i = 0; i < counts.Length; i++)
		{
			// Each count is truncated. Slot 0 is then recomputed as the remainder, so the counts
			// sum to the total whenever that remainder is not negative.
			counts[i] = (int)((float)total * ratio[i]);
		}
		counts[0] = total - counts[1] - counts[2] - counts[3] - counts[4] - counts[5];
		// When the random factors push the other slots above the total, slot 0 is clamped to 0 and
		// the counts then sum to more than the total.
		if (counts[0] < 0)
		{
			counts[0] = 0;
		}
		return counts;
	}
}
