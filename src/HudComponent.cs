using UnityEngine;
using UnityEngine.UI;

public class HudComponent : MonoBehaviour
{
    public Text text;
    public string Str;

    // Start is called before the first frame update
    private void Start()
    {
        text.text = Str;
        // The parent, not this object, is destroyed after 2.2 seconds, so the text must sit under
        // a container that belongs only to it.
        Invoke("SetFalase", 2.2f);
    }

    private void SetFalase()
    {
        Destroy(transform.parent.gameObject);
    }
}
