/*
 * Walks a story's dialogue tree. Each line's dialogue list holds up to two answers, and an
 * answer's first child is the next line. While the window is open the activity is locked through
 * lockByWindow, which Dispose clears. A line with no answers ends the story: _over is set, page 1
 * shows, the activity data is locked back and refreshActivity runs. After that, answers are
 * ignored and a tap on the background closes the window.
 */
using System.Collections.Generic;
using FairyGUI;

/// A story activity: an idol's line (speaker and text) with up to two answers; an answer gives its
/// reward and leads to the next line, until the story ends and its slot is given its next activity.
public class StoryWindow : PauseWindow<EducationUI.StoryMainNode>
{
    BaseUISource _uiSource;

    ActivityObject _activityObject;
    StoryDialogueConfig _line;
    /// <summary>
    /// Set once the story ends; it blocks further answers and lets the background close the window.
    /// </summary>
    bool _over;

	public StoryWindow(ActivityObject activityObject)
	{
        _uiSource = new BaseUISource(true, new string[] { "EducationUI" });
        AddUISource(_uiSource);
        this.PackageName = "EducationUI";
        this.ResourceName = "StoryMainNode";
        _activityObject = activityObject;
    }

	public override void Dispose()
	{
        // Cleared on every close, even when the story was left unfinished.
        _activityObject.activityData.lockByWindow = false;
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        ActivityData activityData = _activityObject.activityData;
        activityData.lockByWindow = true;
        educationData.viewActivity(activityData);
        StoryConfig story = activityData.story;
        EducationUI.StoryNode node = mainNode.adapterNode.mainNode;
        IdolData idolData = educationData.getIdolData(story.idolId);
        node.titleLabel.text = LocalizedUtils.Format(story.title);
        node.contentLabel.text = LocalizedUtils.Format(story.desc);
        // With no idol for the story's idolId, the icon is left empty.
        node.iconNode.url = idolData == null ? string.Empty : idolData.config.bigIcon;
        node.selectBtn1.onClick.Add(() => answerEvent(0));
        node.selectBtn2.onClick.Add(() => answerEvent(1));
        node.bg.onClick.Add(bgEvent);
        node.showAni.Play();
        showLine(story.dialogue.objectValue(0));
    }

    void showLine(StoryDialogueConfig line)
    {
        _line = line;
        EducationUI.StoryNode node = mainNode.adapterNode.mainNode;
        // A null line or a line without answers gives an empty list, which hides both buttons and
        // ends the story below.
        List<StoryDialogueConfig> answers = line == null || line.dialogue == null ? new List<StoryDialogueConfig>() : line.dialogue;
        node.dialogueNode.visible = line != null;
        if (line != null)
        {
            node.dialogueNode.nameLabel.text = LocalizedUtils.Format(line.title);
            node.dialogueNode.descLabel.text = LocalizedUtils.Format(line.desc);
        }
        EducationUI.StorySelectBtn[] btns = { node.selectBtn1, node.selectBtn2 };
        for (int i = 0; i < btns.Length; i++)
        {
            StoryDialogueConfig answer = answers.objectValue(i);
            // With one answer, the first button shows and the second is hidden.
            btns[i].visible = answer != null;
            btns[i].title = answer == null ? string.Empty : LocalizedUtils.Format(answer.desc);
        }
        node.showBtn1Ani.Play();
        node.showBtn2Ani.Play();
        // A line with no answers is the last one.
        if (answers.Count == 0)
        {
            storyOver();
        }
    }

    void answerEvent(int index)
    {
        // Clicks with no current line, or on an index past the answers, find no answer and are
        // ignored.
        StoryDialogueConfig answer = _line == null || _line.dialogue == null ? null : _line.dialogue.objectValue(index);
        if (_over || answer == null)
        {
            return;
        }
        // An answer with no matching reward still moves the story on.
        StoryRewardConfig reward = educationData.storyDataRoot.config.reward.objectValue(answer.rewardId, null as StoryRewardConfig);
        if (reward != null)
        {
            educationData.claimRewardList(reward.reward);
        }
        // The answer's first child is the next line; with none, showLine(null) hides the dialogue
        // and ends the story.
        showLine(answer.dialogue == null ? null : answer.dialogue.objectValue(0));
    }

    void storyOver()
    {
        _over = true;
        mainNode.adapterNode.mainNode.page.selectedIndex = 1;
        _activityObject.activityData.lockBack();
        educationData.refreshActivity(educationData.currentCompanyData);
    }

    void bgEvent()
    {
        // Before the story ends, background taps do nothing.
        if (_over)
        {
            CloseBtnEvent();
        }
    }
}
