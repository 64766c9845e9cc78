/*
 * Restores display settings from PlayerPrefs in Awake into DF flags, the effect booleans and
 * chartletQuality, and writes defaults back for some missing keys. SetChartletQuality maps a layer
 * to a Unity quality level and stores it, and Awake maps the stored level back, so the two must
 * stay in step.
 */
using UnityEngine;
using UnityEngine.UI;
public enum QualityLayer
{
	low = 0,
	center = 1,
	hight = 2
}
public class QualityAndChartletManger : MonoBehaviour
{
    public static QualityAndChartletManger Instance;
	public QualityLayer chartletQuality;
	public bool 爆射特效,魔法特效 ,半藏弓箭,排炮特效,第六特效,场景建筑,环境特效;
	void Awake()
	{
		Instance = this;
		// Only a stored 0 turns this off; a missing key means on and is not written.
		if(PlayerPrefs.HasKey("liuhaiToggle"))
		{
			if(PlayerPrefs.GetInt("liuhaiToggle") == 0)
			{
				DF.刘海偏移开关 = false;
			}
			else
			{
				DF.刘海偏移开关 = true;
			}
		}else{
			DF.刘海偏移开关 = true;
		}
		// Only 10, 5, 3 and 1 are accepted; any other stored value leaves DF.Eff_小兵数量 unchanged.
		if(PlayerPrefs.HasKey("EnemyNumLevel"))
		{
			if(PlayerPrefs.GetInt("EnemyNumLevel") == 10)
			{
				DF.Eff_小兵数量 = 10;
			}else if(PlayerPrefs.GetInt("EnemyNumLevel") == 5)
			{
				DF.Eff_小兵数量 = 5;
			}
			else if(PlayerPrefs.GetInt("EnemyNumLevel") == 3)
			{
				DF.Eff_小兵数量 = 3;
			}
			else if(PlayerPrefs.GetInt("EnemyNumLevel") == 1)
			{
				DF.Eff_小兵数量 = 1;
			}
		}
		else
		{
			PlayerPrefs.SetInt("EnemyNumLevel",3);
			DF.Eff_小兵数量 = 3;
		}
		
		
		if (PlayerPrefs.HasKey("quality"))
		{
			// Reverses SetChartletQuality: a stored 5 maps to hight, 3 to center and 2 to low. The
			// raw stored value, not the layer, goes to QualitySettings.
			if(PlayerPrefs.GetInt("quality") >= 4)
			{
				chartletQuality = QualityLayer.hight;
			}
			else if(PlayerPrefs.GetInt("quality") == 3)
			{
				chartletQuality = QualityLayer.center;
			}
			else
			{
				chartletQuality = QualityLayer.low;
			}
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("quality"));
		}
		else
		{
			// A missing key writes the low level 2, so the next launch takes the branch above.
			SetChartletQuality(QualityLayer.low);
		}

		if(PlayerPrefs.HasKey("detail_clooud"))
		{
			if(PlayerPrefs.GetInt("detail_clooud")==1)
			{
				DF.Eff_弓箭高渲染 = true;
			}else{
				DF.Eff_弓箭高渲染 = false;
			}
		}
		else{
			DF.Eff_弓箭高渲染 = true;
			PlayerPrefs.SetInt("detail_clooud",1);
		}

		if(PlayerPrefs.HasKey("detail_shawon"))
		{
			if(PlayerPrefs.GetInt("detail_shawon")==1)
			{
				DF.Eff_模型高显 = true;
			}else{
				DF.Eff_模型高显 = false;
			}
		}
		else{
			DF.Eff_模型高显 = true;
			PlayerPrefs.SetInt("detail_shawon",1);
		}

		if(PlayerPrefs.HasKey("detail_hurtanimation"))
		{
			if(PlayerPrefs.GetInt("detail_hurtanimation")==1)
			{
				DF.Eff_飙血特效 = true;
			}else{
				DF.Eff_飙血特效 = false;
			}
		}
		else{
			DF.Eff_飙血特效 = true;
			PlayerPrefs.SetInt("detail_hurtanimation",1);
		}

		if(PlayerPrefs.HasKey("detail_harmWord"))
		{
			if(PlayerPrefs.GetInt("detail_harmWord")==1)
			{
				DF.Eff_伤害文字_阀 = true;
			}else{
				DF.Eff_伤害文字_阀 = false;
			}
		}
		else{
			// Unlike the other detail keys, damage text defaults to off and stores 0.
			DF.Eff_伤害文字_阀 = false;
			PlayerPrefs.SetInt("detail_harmWord",0);
		}

		if(PlayerPrefs.HasKey("modleHD"))
		{
			if(PlayerPrefs.GetInt("modleHD")==1)
			{
				DF.Eff_小兵高显 = true;
			}else{
				DF.Eff_小兵高显 = false;
			}
		}
		else{
			DF.Eff_小兵高显 = true;
			PlayerPrefs.SetInt("modleHD",1);
		}

		// These seven flags are on only for a stored 1; missing keys mean off and are not written
		// back.
		if(PlayerPrefs.HasKey("BaosheEffect"))
		{
			爆射特效 = PlayerPrefs.GetInt("BaosheEffect")==1;
		}else{
			爆射特效 = false;
		}
		if(PlayerPrefs.HasKey("MagicEffect"))
		{
			魔法特效 = PlayerPrefs.GetInt("MagicEffect")==1;
		}else{
			魔法特效 = false;
		}

		if(PlayerPrefs.HasKey("SheEffect"))
		{
			半藏弓箭 = PlayerPrefs.GetInt("SheEffect")==1;
		}else{
			半藏弓箭 = false;
		}
		if(PlayerPrefs.HasKey("PaoEffect"))
		{
			排炮特效 = PlayerPrefs.GetInt("PaoEffect")==1;
		}else{
			排炮特效 = false;
		}

		if(PlayerPrefs.HasKey("SixEffect"))
		{
			第六特效 = PlayerPrefs.GetInt("SixEffect")==1;
		}else{
			第六特效 = false;
		}
		if(PlayerPrefs.HasKey("Building"))
		{
			场景建筑 = PlayerPrefs.GetInt("Building")==1;
		}else{
			场景建筑 = false;
		}
		if(PlayerPrefs.HasKey("Enviromment"))
		{
			环境特效 = PlayerPrefs.GetInt("Enviromment")==1;
		}else{
			环境特效 = false;
		}
	}
	/// <summary>
	/// Sets the field, applies the Unity quality level and persists it. A value outside the three
	/// layers changes nothing.
	/// </summary>
	public void SetChartletQuality(QualityLayer level)
	{
		switch (level)
		{
			case QualityLayer.low:
				chartletQuality = QualityLayer.low;
				QualitySettings.SetQualityLevel(2);
				PlayerPrefs.SetInt("quality",2);
				break;
			case QualityLayer.center:
				chartletQuality = QualityLayer.center;
				QualitySettings.SetQualityLevel(3);
				PlayerPrefs.SetInt("quality",3);
				break;
			case QualityLayer.hight:
				chartletQuality = QualityLayer.hight;
				QualitySettings.SetQualityLevel(5);
				PlayerPrefs.SetInt("quality",5);
				break;
		}
	}
}
