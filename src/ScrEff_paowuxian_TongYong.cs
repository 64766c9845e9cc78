/*
 * Moves a short-lived effect toward a jittered landing point under gravity, turning to face it,
 * and destroys the object shortly after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaNix;


public class ScrEff_paowuxian_TongYong : MonoBehaviour {

	private Vector3 jianSpeed;
	public float jianTime = 3;
	float dTime;
	Vector3 Gravity;
	public float 重力 = -10;
	public int oder;
	private Vector3 目标Pos;
	private Vector3 ls_记录上一次transfrom位置;
	private float ls_time;
	private float ls_开始时间;

	void Start()
	{
		float ls = Utils.GetR(1f, 1.25f);
		// ls from Utils.GetR(1f, 1.25f) shortens the flight time and sets the lifetime. With ls =
		// 1.25, jianTime 3 becomes 2.4 and removal comes after about 0.44 s.
		jianTime = jianTime / ls;
		
		Invoke("删除自己", ls / 2.857f);

	}

	public void 删除自己() {
		Destroy(gameObject);
	}
	void FixedUpdate()
	{
		// Velocity is worked out again each step from the current position. The horizontal part
		// therefore covers a fixed share of the remaining distance and slows near the point.
		jianSpeed = new Vector3((目标Pos.x - transform.position.x) / jianTime, (1.5f - transform.position.y) / jianTime - 0.5f * 重力, (目标Pos.z - transform.position.z) / jianTime);
		Gravity.y = 重力 * (dTime += Time.fixedDeltaTime);
		transform.Translate(jianSpeed * Time.fixedDeltaTime, Space.World); // 匀速直线运动
		transform.Translate(Gravity * Time.fixedDeltaTime, Space.World); // 垂直上抛运动
		transform.LookAt(目标Pos);

	}


	IEnumerator 把箭放回原处并延迟1秒再放进池子里()
	{
		// Waits 0.2 s, then hands the object back to ScrPoolManger.
		yield return new WaitForSeconds(0.2f);
		ScrPoolManger.instance.JoinPool(gameObject);
	}

	public void 设置落脚点坐标(Vector3 vector3) {
		// Each axis gets an offset from Utils.GetR(-1.5f, 1.5f). 目标Pos.y only affects LookAt,
		// since the vertical speed aims at a height of 1.5.
		目标Pos.x = vector3.x + Utils.GetR(-1.5f, 1.5f);
		目标Pos.y = vector3.y + Utils.GetR(-1.5f, 1.5f);
		目标Pos.z = vector3.z + Utils.GetR(-1.5f, 1.5f);
	}
}
