using UnityEngine;

/// <summary>
/// Arena (PVP) battle manager: the player's and the opponent's four towers, and the floating texts
/// shown over them.
/// </summary>
public class JJCManagerCC : MonoBehaviour
{
    public static JJCManagerCC Instance;

    public ScrTower2CC[] pTr_z = new ScrTower2CC[4]; // 我方四座塔
    public ScrTower2CC[] eTr_z = new ScrTower2CC[4]; // 对手四座塔
    public Transform 飙血节点;

    void Awake()
    {
        Instance = this;
    }

    public void JJC飙血ShowFloatingText(Vector3 cPosition, string cText, Color color, float cSize)
    {
        GameObject go = ScrPoolManger.instance.OutPool("FloatingText", false);
        if (go == null) return;
        go.transform.SetParent(飙血节点);
        go.transform.localScale = new Vector3(cSize, cSize, 0.3f);
        go.transform.position = Camera.main.WorldToScreenPoint(cPosition);
        go.GetComponent<FloatingText>().Set飙血(cText, color);
    }
}
