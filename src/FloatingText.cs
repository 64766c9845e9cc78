/*
 * Drives a pooled floating label. The setters fill the child "Text_" label and use Invoke to
 * schedule a return to ScrPoolManger's pool. While a target object is set, Update keeps the label
 * at that object's screen position. Awake must have found the label before either setter runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingText : MonoBehaviour
{
    Text text;
    public Animator animator;

    public bool 是否是加血;
    bool 是气泡 = true;
    Camera MCamera;
    GameObject Obj;
    float 销毁时间;
    Camera scenceCamera;
    private void Awake()
    {
        scenceCamera = Camera.main;
        text = transform.Find("Text_").GetComponent<Text>();

    }

    // 每帧更新
    void Update()
    {
        // If Obj is destroyed or unset, Unity's bool check on it is false and the label stays
        // where it last was.
        if (是气泡 && Obj)
        {
            transform.position = MCamera.WorldToScreenPoint(Obj.transform.position);
        }


    }


    void JoinPool()
    {
        ScrPoolManger.instance.JoinPool(gameObject);
    }

    //一些基础属性
    public void Set飙血(string cText, Color color)
    {
        text.text = cText;
        text.color = color;
        // The label goes back to the pool 1.8 s after being shown.
        Invoke("JoinPool", 1.8f);
    }

    //气泡
    public void SetMsgBox(string _str, Color _color, Camera cMCamera, GameObject cObj, float c销毁时间 = 0)
    {
        是气泡 = true;
        Obj = cObj;
        MCamera = cMCamera;
        销毁时间 = c销毁时间;
        // Inserts a break before every 10th character, so a 25-character message shows as lines of
        // 10, 10 and 5.
        text.text = StrChange(_str, 10);
        text.color = _color;
        // Instances flagged 是否是加血 return after 0.5 s, whatever 销毁时间 holds.
        if (是否是加血)
        {
            Invoke("JoinPool", 0.5f);
            return;
        }

        if (是气泡)
        {
            // A 销毁时间 of 0, the default, means a 2-second lifetime.
            if (销毁时间 == 0)
            {
                Invoke("JoinPool", 2f);
            }
            else
            {
                Invoke("JoinPool", 销毁时间);
            }
        }
        else
        {
            Invoke("JoinPool", 1f);
        }
    }

    string StrChange(string str, int num)
    {
        string strNew = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            // i > 0 keeps a break out of the very start of the string. Each inserted break has a
            // space on both sides.
            if (i % num == 0 && i > 0)
            {
                strNew += " \n ";
            }
            strNew += str[i].ToString();
        }
        return strNew;
    }
}
