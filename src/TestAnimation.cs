/*
 * Fires the Animator's "hurt" trigger every frame and records a time 200 ms ahead.
 */
using UnityEngine;

public class TestAnimation : MonoBehaviour
{
   
    public Animator an;
	const int timeSpanMs = 200;
	int nextSendTickCount = System.Environment.TickCount;

	void Update()
	{
		//处理塔受击动画
		an.SetTrigger("hurt");
		nextSendTickCount = System.Environment.TickCount + timeSpanMs;
	}
}
