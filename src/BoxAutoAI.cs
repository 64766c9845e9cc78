using UnityEngine;

/// <summary>
/// Box that flies to the object named "ArrowTower_" after three seconds and is destroyed within 100
/// units of it.
/// </summary>
public class BoxAutoAI : MonoBehaviour
{
    Transform target;
    private bool toggle;

    void Start()
    {
        target = GameObject.Find("ArrowTower_").transform;
        // This invoke sets toggle through ToggleChange, so Update moves the box every
        // frame.
        Invoke("ToggleChange", 3f);
    }

    // Update is called once per frame
    void Update()
    {
        if (toggle)
        {
            AutoRecycleBox();
        }
    }

    void ToggleChange(){
        toggle = true;
    }
    void AutoRecycleBox()
    {
        if (Vector3.Distance(transform.position, target.position) <= 100)
        {
            Destroy(transform.gameObject);
            return;
        }
        transform.LookAt(target);
        transform.Translate(Vector3.forward * Time.deltaTime * 1000);
    }
}
