/*
 * Declares only two private fields, an EventSystem and a Graphics reference, and no methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObstructRaycast : MonoBehaviour
{
    private EventSystem es;
    private Graphics graphics;
}
