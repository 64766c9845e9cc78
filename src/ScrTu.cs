/*
 * Keeps a per-item count, capped at 99, that is paid for from the shared ScrBigZhuanPan pool, and
 * plays a note each time it is raised. 开关自己的选中 lights up the highlight image, and FixedUpdate
 * fades that image out step by step. Both sound paths map an id to a clip name and a volume
 * through Get音乐名ById and Get音量ById.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScrTu : MonoBehaviour
{
    public Text textID;
    public int 压住时的ID;
    public int type;
    public Image TuImage;

    public GameObject jiaZhiObj;
    public Text jiaZhiText; // 价值
    public int 当前住数;
    public int 记忆住数;

    public GameObject 购买的Obj_;
    public Text 购买数量Text;

    public Button JiazhuBtn;

    public Image 被选中Image;
    public float 渐隐速度 = 0.001f;
    public bool 渐隐阀;
    public bool 强制不消失选中阀;
    int num;

    public int index;

    bool PointDown,PointEnter;
    void Start()
    {
        JiazhuBtn.onClick.AddListener(delegate () {
            Debug.Log("点击了 JiazhuBtn");

            // One click adds the dial's current 倍增倍数 in a single step.
            家住(ScrBigZhuanPan.Instance.倍增倍数);

        });
    }

    private void FixedUpdate()
    {
        // 强制不消失选中阀 keeps the highlight fully visible and skips fading.
        if (强制不消失选中阀)
        {
            return;
        }
        if (渐隐阀)
        {
            // Alpha drops by 渐隐速度 each physics tick and is clamped at 0. Clearing 渐隐阀 stops the
            // fade; at 0.01 per tick a full fade takes 100 ticks.
            if(被选中Image.color.a - 渐隐速度 >= 0)
            {
                被选中Image.color = new Color(1, 1, 1, 被选中Image.color.a - 渐隐速度);
            }
            else
            {
                被选中Image.color = new Color(1, 1, 1, 0);
                渐隐阀 = false;
            }

        }
    }
    public void 家住(int c主数 = 1)
    {
        if(当前住数 >= 99)
        {
            return;
        }
        // Trims the amount to land exactly on 99: a count of 95 plus 10 becomes plus 4.
        if (当前住数 + c主数 >= 99)
        {
            c主数 = 99 - 当前住数;
        }

        var smallDial = ScrBigZhuanPan.Instance;

        // The first addition after a continued game zeroes every item's inherited count and label.
        if (smallDial.是否是继续游戏_有继承压住)
        {
            smallDial.是否是继续游戏_有继承压住 = false;
            for (int i = 0; i < smallDial.yaZhuList.Count; i++)
            {
                smallDial.yaZhuList[i].当前住数 = 0;
                smallDial.yaZhuList[i].购买数量Text.text = "00";
            }
        }
        // A positive 得分池 resets the dial's simulated state and re-enables all item buttons before
        // the addition.
        if (smallDial.得分池 > 0)
        {
            smallDial.初始化所有模拟的变量();
            for (int i = 0; i < smallDial.yaZhuList.Count; i++)
            {
                smallDial.yaZhuList[i].JiazhuBtn.interactable = true;
            }
        }

        // Sound, count change, pool deduction and GoBtn enabling happen only when 总分池Bool(-c主数)
        // returns true.
        if (smallDial.总分池Bool(-c主数) == true)
        {
            // The clip is loaded from Resources on every call. This path uses 0.7 of the mapped
            // volume and pitch 1, while the selection sound uses pitch 2.
            AudioClip clip = (AudioClip)Resources.Load("Audio/gangqin/" + Get音乐名ById(压住时的ID), typeof(AudioClip));
            AudioSource source = gameObject.GetComponent<AudioSource>();

            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            source.clip = clip;
            source.volume = Get音量ById(压住时的ID) * 0.7f;
            source.pitch = 1;
            source.Play();



            当前住数 += c主数;
            // Pads to two digits: 7 shows "07", 12 shows "12".
            if (当前住数 <= 9 )
            {
                购买数量Text.text = "0" + 当前住数;
            }
            else
            {
                购买数量Text.text = "" + 当前住数;
            }
            smallDial.总分池操作(-c主数); // 赚钱总金额 减少压住的金额
            smallDial.GoBtn.interactable = true;
        }
        else
        {
            Debug.LogWarning("出现没有加上的");
        }

    }

    public void 开关自己的选中(bool c开关, float c渐隐时间, int 音乐id, int cType)
    {
        if (c开关)
        {

            // The sound plays only for cType 1 with a non-negative id; the highlight shows either
            // way.
            if (cType == 1 && 音乐id >= 0)
            {
                AudioClip clip = (AudioClip)Resources.Load("Audio/gangqin/" + Get音乐名ById(音乐id), typeof(AudioClip));
                AudioSource source = gameObject.GetComponent<AudioSource>();

                if (source == null)
                {
                    source = gameObject.AddComponent<AudioSource>();
                }
                source.clip = clip;
                source.volume = Get音量ById(音乐id);
                source.pitch = 2;
                source.Play();
            }

            被选中Image.gameObject.SetActive(true);
            被选中Image.color = new Color(1, 1, 1, 1);
            强制不消失选中阀 = false;
            // A fade time over 100 keeps the highlight lit. A time of 2 gives 0.005 per tick, or
            // 200 ticks. A time of 0 or less leaves 渐隐阀 as it was.
            if(c渐隐时间 > 100)
            {
                强制不消失选中阀 = true;
            }
            else if (c渐隐时间 > 0)
            {
                渐隐速度 = (1f / c渐隐时间) * 0.01f;
                渐隐阀 = true;
                // The speed reaches 1 only for times of 0.01 or less; it is then held at 0.199 so
                // the fade still spans several ticks.
                if (渐隐速度 >= 1)
                {
                    渐隐速度 = 0.199f;
                }
            }
        }
        else
        {
            被选中Image.gameObject.SetActive(false);
        }
    }

    void 让自己隐藏()
    {
        被选中Image.gameObject.SetActive(false);
    }

    private string Get音乐名ById(int cId)
    {


        // Ids above 10 drop by 10 until they are 10 or less: 23 gives 13, then 3. Ids of 10 or
        // less, including 0 and negatives, pass unchanged.
        for (int i = 0; i < 99999; i++)
        {
            if (cId <= 10)
            {
                break;
            }
            else if (cId >= 11)
            {
                cId -= 10;
            }
        }

        if (type == 1)
        {
            // Type 1 mirrors the id, so 3 maps to 7.
            cId = 10 - cId ;
        }




        // Any id still outside 0..10 falls through to the final name.
        if (cId == 0)
        {
            return "50__";
        }
        else if (cId == 1)
        {
            return "51__1";
        }
        else if (cId == 2)
        {
            return "53__1";
        }
        else if (cId == 3)
        {
            return "54__1";
        }
        else if (cId == 4)
        {
            return "55__1";
        }
        else if (cId == 5)
        {
            return "56__1";
        }
        else if (cId == 6)
        {
            return "57__";
        }
        else if (cId == 7)
        {
            return "61__1";
        }
        else if (cId == 8)
        {
            return "62__1";
        }
        else if (cId == 9)
        {
            return "63__1";
        }
        else if (cId == 10)
        {
            return "64__1";
        }
        else 
            return "63__1";
    }

    float Get音量ById(int cId)
    {
 

        // Ids above 11 drop by 11 into 1..11: 25 gives 14, then 3.
        for (int i = 0; i < 99999; i++)
        {
            if (cId <= 11)
            {
                break;
            }
            else if (cId >= 12)
            {
                cId -= 11;
            }
        }

        // Lower ids get louder: 3 becomes 8, giving about 1.23; 11 becomes 0, giving 0.5.
        cId = 11 - cId;
        return 0.5f + (cId / 11f);

    }

}
