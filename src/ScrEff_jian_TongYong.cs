/*
 * Flies a projectile in a straight line at a fixed speed toward a target. It stops on arrival or
 * when a forward raycast hits collisionMask. On the first physics step after stopping, it starts
 * the fade animation or hides the object. It also damages the tower that the attacking ScrEy has
 * queued, and it can spawn a pooled hit effect with sound. 初始化弓箭 must run before the first
 * FixedUpdate, because a fresh component starts stopped and would run the hit step with Ey unset.
 */
using System;
using ZendaNix;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class ScrEff_jian_TongYong : MonoBehaviour {
    public LayerMask collisionMask;
    private Vector3 目标;
    Vector3 speed;
    float 消耗时间;
    bool 弓箭允许运动;
    public Animator 渐隐动画;
    bool 渐隐动画阀;
    private string HitName;
    private string HitAudioName;
    private bool 首次已碰撞阀;
    private ScrEy Ey;
    void FixedUpdate() {
        if (!弓箭允许运动) {
            // 渐隐动画阀 makes the hit step run only once per flight, and 初始化弓箭 clears it.
            if (!渐隐动画阀) {
                渐隐动画阀 = true;
                if (渐隐动画) {
                    渐隐动画.enabled = true;
                }
                else {
                    gameObject.SetActive(false);
                }
                
                GameData.AddHpCur(Ey.EyAb.准备打的TrId, -Ey.EyAb.Get对某塔的攻击(Ey.EyAb.准备打的TrId),null,transform.position);

                // Sound and effect play only when HitName is non-empty, even if HitAudioName is
                // set.
                if (HitName != "") {
                    AudioManager.Instance.PlaySpecalAudioEffect(HitAudioName,0.15f);
                    ScrPoolManger.instance.OutPool(HitName, GameController.Instance.eff_center,2).transform.position = transform.position;
                }
            }
            return;
        }

        CheckCollisions();
        transform.LookAt(目标);
        transform.Translate(speed * Time.fixedDeltaTime, Space.World); // 匀速直线运动

        // Stopping within 1.5 units of the target counts as a hit, so damage lands even if the ray
        // never touches anything.
        if (Vector3.Distance(目标, transform.position) <= 1.5f) {
            弓箭允许运动 = false;
        }
    }
    /// <param name="cHitName">这里不传的话 就只显示动画播完的 这个是简单特效</param>
    /// <param name="cHitAudioName">命中的声音名称</param>
    /// <param name="cMoveSpeedBl">移动速度倍率</param>
    public void 初始化弓箭(Vector3 c目标 ,ScrEy ey,string cHitName = "", string cHitAudioName = "" ,float cMoveSpeedBl = 1) {
        首次已碰撞阀 = false;
        Ey = ey;
        HitName = cHitName;
        HitAudioName = cHitAudioName;
        目标 = c目标;
        transform.LookAt(目标);
        // Flight time is distance / 40 divided by the multiplier, so the speed is 40 ×
        // cMoveSpeedBl. For example, 20 units at 2× gives 0.25 s and a speed of 80.
        消耗时间 = Vector3.Distance(c目标, transform.position) / 40 * (1 / cMoveSpeedBl);
        弓箭允许运动 = true;

        渐隐动画阀 = false;
        if (渐隐动画) {
            渐隐动画.enabled = false;
        }
        
        speed = new Vector3(
            (目标.x - transform.position.x) / 消耗时间, (目标.y - transform.position.y) / 消耗时间, (目标.z - transform.position.z) / 消耗时间);
    }
    private void CheckCollisions() {
        if (首次已碰撞阀) {
            return;
        }
        Ray ray = new Ray(transform.position, transform.forward);
        // Checks only 0.8 units ahead along the facing and ignores trigger colliders. 首次已碰撞阀 stops
        // later steps from casting again.
        if (Physics.Raycast(ray, 0.8f, collisionMask, QueryTriggerInteraction.Ignore)) {
            首次已碰撞阀 = true;
             弓箭允许运动 = false;
        }
    }
}
