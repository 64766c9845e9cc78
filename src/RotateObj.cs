/*
 * Spins this object around the vertical axis. A mouse drag or a first-touch drag turns it by
 * horizontal movement times speed, and with no touches and no key pressed this frame it turns on
 * its own at 5 * speed degrees per second.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour
{
    public float speed = 6f;

    private float OffsetX;
    private float OffsetY;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            OffsetX = Input.GetAxis("Mouse X");
            transform.Rotate(-Vector3.up * OffsetX * speed);
        }

        // anyKeyDown is true only on the frame a key or button goes down, so holding the mouse
        // still lets the idle spin add to the drag.
        if (Input.touchCount <= 0 && !Input.anyKeyDown)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * speed * 5);
        }

        if (Input.touchCount >= 1)
        {
            //获取第一个点的位置
            Touch t = Input.GetTouch(0);
            Vector2 deltaPos = t.deltaPosition;
            transform.Rotate(-Vector3.up * speed * deltaPos.x, Space.World);
        }
    }
}
