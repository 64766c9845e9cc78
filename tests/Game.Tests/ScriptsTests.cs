using LORRADEX;
using UnityEngine;
using Xunit;

// Rules of the scripts written for what src/ called but did not hold.
public class ScriptsTests
{
    [Fact]
    public void StudyPanelLearnsOnlyAnItemStillInTheBag()
    {
        var panel = new GameObject("StudySkillPanel").AddComponent<StudySkillPanel>();
        Player.Step();
        DF.bpItemDataDic[500003] = new Iteam { iteamID = 500003, count = 2 };
        panel.trID = 500003;
        panel.CheckStudyPanelInfo();
        Assert.True(panel.studyBtn.interactable);
        Assert.Equal("2", panel.countText.text);

        DF.bpItemDataDic.Remove(500003);
        panel.studyBtn.onClick.Invoke();
        Assert.Equal(0, panel.trID);
        Assert.False(panel.studyBtn.interactable);
        Object.Destroy(panel.gameObject);
    }

    [Fact]
    public void LechenPaymentAnswersUnpaid()
    {
        var gm = GameManager.Instance ?? new GameObject("GameManager").AddComponent<GameManager>();
        if (gm.hud.GetComponentInChildren<HudComponent>() == null)
        {
            var text = new GameObject("Text");
            text.transform.SetParent(gm.hud.transform);
            text.AddComponent<HudComponent>();
        }
        LechenSDKManger.instance.Pay("60", "魔石", 1, 6, "", "");
        Assert.False(gm.IsInvoking("InvokeVerify"));
        Assert.Equal("交易失败", gm.hudNode.GetChild(gm.hudNode.childCount - 1).GetComponentInChildren<HudComponent>().Str);
    }
}
