/*
 * Each frame, if ScrEyM.Ins lists any enemy, the player turns toward the first enemy plus an x/z
 * offset from Utils.GetR. The GunController aims at that enemy's exact position and holds the
 * trigger. With an empty list nothing happens.
 */
using ZendaNix;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    Camera viewCamera;
    GunController gunController;
    float atkCd = 0f;
    void Awake()
    {
        viewCamera = Camera.main;
        gunController = GetComponent<GunController>();
    }

    void Update()
    {
        if (ScrEyM.Ins.AllEnemys.Count >= 1)
        {
            LookAt(ScrEyM.Ins.AllEnemys[0].transform.position + new Vector3(Utils.GetR(-31, 31), 0, Utils.GetR(-31, 31)));
            gunController.Aim(ScrEyM.Ins.AllEnemys[0].transform.position);
            gunController.OnTriggerHold();
        }
    }
 
    public void LookAt(Vector3 lookPoint)
    {
        // Uses the player's own height, so the turn happens only around the vertical axis and the
        // body never tilts.
        Vector3 heightCorrectedPoint = new Vector3(lookPoint.x, transform.position.y, lookPoint.z);
        transform.LookAt(heightCorrectedPoint);
    }
}
