using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Arena (PVP) battle UI: the switches for showing the irradiation, lifesteal and backlash texts.
/// </summary>
public class JJCUIManagerCC : MonoBehaviour
{
    public static JJCUIManagerCC Instance;

    public Toggle 辐照toggle;
    public Toggle 吸血toggle;
    public Toggle 反噬toggle;

    void Awake()
    {
        Instance = this;
    }
}
