/*
 * At start, gives this object's skinned mesh one of Texture2Ds[0..2] at random, so the array needs
 * at least three entries.
 */
using UnityEngine;

public class ChangeHorse : MonoBehaviour
{
    public Texture2D[] Texture2Ds;
    void Start()
    {
        SkinnedMeshRenderer smr = GetComponent<SkinnedMeshRenderer>();
        if (smr != null)
        {
            int wanode = Random.Range(0, 3);
            smr.material.mainTexture = Texture2Ds[wanode];
        }
    }
}
