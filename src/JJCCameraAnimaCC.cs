/*
 * Each frame, places this object from the distance between the two assigned transforms.
 */
using UnityEngine;


public class JJCCameraAnimaCC : MonoBehaviour
{
    public Transform TrPl;
    public Transform TrEy;


    private void Update()
    {
        float DistanceF = Vector3.Distance(TrPl.transform.position, TrEy.transform.position) - 4;
        // Worked example: a distance of 9 gives an offset of 5, so the position is (0, 8 + 5 /
        // 2.5, 4 + 5 / 3) = (0, 10, about 5.67).
        transform.position = new Vector3(0, 8 + (DistanceF / 2.5f), 4 + (DistanceF / 3));
    }
}
