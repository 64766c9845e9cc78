/*
 * Tests that the study panel offers learning only while its item stays in bpItemDataDic, and
 * resets once the item is gone.
 */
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

        // The entry is removed after the panel was filled, so the click finds no item and must
        // clear trID and disable the button instead of learning.
        DF.bpItemDataDic.Remove(500003);
        panel.studyBtn.onClick.Invoke();
        Assert.Equal(0, panel.trID);
        Assert.False(panel.studyBtn.interactable);
        Object.Destroy(panel.gameObject);
    }
}
