/*
 * On Start, sends this object's NavMeshAgent to a point goalDistance units along world forward;
 * the default -30 aims 30 units toward world -Z.
 */
using UnityEngine;
using UnityEngine.AI;
public class find : MonoBehaviour
{
    NavMeshAgent _zujian;
    public float goalDistance = -30;

    // Use this for initialization
    void Start()
    {
        _zujian = transform.GetComponent<NavMeshAgent>();
        Vector3 targetV3 = transform.position + Vector3.forward * goalDistance;
        // Objects without a NavMeshAgent are left alone.
        if (_zujian)
        {
            Debug.Log("targetV3 = " + targetV3);
            _zujian.SetDestination(targetV3);
        }
    }
}
