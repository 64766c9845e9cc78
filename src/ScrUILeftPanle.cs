/*
 * An empty MonoBehaviour that adds no behaviour where attached.
 */
using UnityEngine;
using UnityEngine.UI;
 

public class ScrUILeftPanle : MonoBehaviour
{
}
