/*
 * Destroys its object DestroyTime seconds after Start; the default is 5.
 */
using UnityEngine;

public class ScrDestroyMyself_feineicun : MonoBehaviour
{
    public float DestroyTime = 5;

    private void Start()
    {
        Destroy(transform.gameObject, DestroyTime);
    }

}
