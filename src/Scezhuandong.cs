/*
 * Spins its object slowly about the vertical axis every frame. Unless DF.屏幕射击旋转值 is 2, a single
 * moving touch that is not over a UI element adds a manual spin.
 */
using UnityEngine;

public class Scezhuandong : MonoBehaviour
{
    public float 旋转速度 = 2;
    Vector3 v1;
    Vector3 v2;

    private void Update()
    {
        // 3 degrees per second, applied even when the touch checks below return early.
        transform.Rotate(Vector3.up * Time.deltaTime*3);
        if (DF.屏幕射击旋转值 == 2)
        {
            return;
        }
        if (Input.touchCount <= 0)
        {
            return;
        }
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {
            return;
        }
        if (Input.touchCount == 1)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                v1 = Input.touches[0].position;
            }
            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                v2 = Input.mousePosition;
                if (Vector3.Distance(v1, v2) >= 0.5f)
                {
                    // The horizontal mouse-axis motion times 旋转速度 gives the extra yaw in degrees.
                    float 旋转 = Input.GetAxis("Mouse X") * 旋转速度;
                    transform.Rotate(0, 旋转, 0);
                }
            }
        }
    }

}
