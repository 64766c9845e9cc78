/*
 * Renames the tower identified by trID. CheckName rejects blank input, breaks the text into
 * fixed-width lines, filters it through WordDetection and hands it to Rename. Rename awaits the
 * server's result code. On success it updates the stored tower name and the panels that show it,
 * then closes this panel.
 */
using LORRADEX;
using DefendStar.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class ReNamePanel : MonoBehaviour
{
    public InputField inputField;
    public Button ok;
    public Button cancel;
    public long trID;
    public static ReNamePanel instance;

    private int _length;
    private readonly List<string> _tmpStr = new List<string>();
    private int _singleLength;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        ok.onClick.AddListener(delegate { CheckName(); });
        cancel.onClick.AddListener(delegate { UIManager.Instance.CloseUI(EnumUIType.ReNamePanel); });
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// True when the input contains any character within the two ideographs that bound the range;
    /// such input gets the shorter line width.
    /// </summary>
    private static bool ContainChinese(string input)
    {
        string pattern = @"[一-龻]";
        return Regex.IsMatch(input, pattern);
    }


    private void CheckName()
    {
        if (string.IsNullOrEmpty(inputField.text.Trim()))
        {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(430));
            return;
        }

        // A line holds 30 characters when the name contains such a character, otherwise 54.
        if (ContainChinese(inputField.text))
        {
            _singleLength = 30;
        }
        else
        {
            _singleLength = 54;
        }

        _length = inputField.text.Length;
        // Each full chunk that has text after it gets a newline. Example: 70 non-matching
        // characters give temp = 1, a 54-character line plus a newline, then 16 characters.
        // Exactly 54 characters produce the whole text followed by an empty chunk, with no
        // newline.
        int temp = _length / _singleLength;
        for (int i = 0; i <= temp; i++)
        {
            if (inputField.text.Substring(i * _singleLength).Length > _singleLength)
            {
                _tmpStr.Add(inputField.text.Substring(i * _singleLength, _singleLength) + "\n");
            }
            else
            {
                _tmpStr.Add(inputField.text.Substring(i * _singleLength));
            }
        }
        var result = _tmpStr.Aggregate(string.Empty, (current, item) => current + item);
        // The chunk list is a field, so it must be emptied for the next call.
        _tmpStr.Clear();
        inputField.text = "";
        Rename(trID, WordDetection.Filter(result, "*"));
    }

    public async void Rename(long trId, string name)
    {
        var code = await NetManager.Instance.GameService.Rename(trId, name);
        // Any code other than -2, -1, 0 or 1 shows nothing and leaves the panel open.
        switch (code)
        {
            case -2:
                GameManager.Instance.ShowHUD("昵称没有发生改变");
                break;
            case -1:
                GameManager.Instance.ShowHUD("改名异常");
                break;
            case 0:
                GameManager.Instance.ShowHUD("改名失败");
                break;
            case 1:
                GameManager.Instance.ShowHUD("改名成功");
                var info = LORRADEXTools.ChangeTowerEntityName(trId, name);
                //仓库修改刷新
                if (TowerBackPackSysPanel.instance != null)
                {
                    TowerBackPackSysPanel.instance.UpdateTowerBpsPanel();
                }
                //右侧边栏修改刷新
                LORRADEXTools.ChangeTowerInfo(trId, info);
                ScrUIRightPanle.Instance.刷新塔的各项属性();
                UIManager.Instance.CloseUI(EnumUIType.ReNamePanel);
                break;
        }
    }
}
