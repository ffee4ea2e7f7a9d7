/*
 * Shows the company level screen in one of two modes chosen when the window is built. In the
 * normal mode it shows the current level and, while a higher level remains, the progress toward
 * the next one. In level-up mode it first shows the previous level. A timeline hook then swaps in
 * the new level, and the play-complete callback reveals the reward panel. All data comes from
 * educationData and every widget from mainNode.adapterNode.mainNode.
 */
using FairyGUI;
using UnityEngine;

public class CompanyWindow : PauseWindow<EducationUI.CompanyMainNode>
{
    BaseUISource _uiSource;

    bool _levelup;

    public CompanyWindow(bool levelup=false)
	{
        _uiSource = new BaseUISource(true, new string[] { "EducationUI" });
        AddUISource(_uiSource);
        this.PackageName = "EducationUI";
        this.ResourceName = "CompanyMainNode";
        this._levelup = levelup;
    }

	public override void Dispose()
	{
        // Pairs with the AddUISource call in the constructor on the same source object.
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        // _levelup is fixed in the constructor, so the mode is decided once per window and never
        // switched afterwards.
        if (this._levelup) {
            reloadLevelUp();
        } else {
            reloadView();
        }
	}

    void reloadView()
    {
        CompanyData data = educationData.currentCompanyData;
        EducationUI.CompanyNode node = mainNode.adapterNode.mainNode;
        node.titleLabel.text = LocalizedUtils.Format(data.config.name);
        node.lvLabel.text = string.Format("LV.{0}", data.id);
        // Page 0 shows next-level conditions and page 1 is the top-level page. For example,
        // currentCompany 3 with maxCompany 5 gives page 0, while currentCompany 5 gives page 1. In
        // that case the block below is skipped, so nextCompany is never looked up past the last
        // level.
        node.page.selectedIndex = educationData.currentCompany < educationData.maxCompany ? 0 : 1;
        if (node.page.selectedIndex == 0) {
            CompanyData data2 = educationData.companyDataRoot.getData(educationData.nextCompany);
            double progress = educationData.totalComExp;
            node.condition1.conditionLabel.text = LocalizedUtils.Format("人气值到达{0}", data2.config.totalComExp);
            node.condition1.countLabel.text = LocalizedUtils.Format("{0}/{1}", progress, data2.config.totalComExp);
            // The bar works in percent, so 600 of 1000 popularity gives 60. Nothing clamps it, so
            // 1200 of 1000 gives 120, and the page below switches to 1 once progress reaches the
            // target.
            node.condition1.bar.value = progress / data2.config.totalComExp * 100;
            node.condition1.page.selectedIndex = (progress >= data2.config.totalComExp) ? 1 : 0;
            // The two reward labels compare the idol count of the current level with that of the
            // next level.
            node.reward.idolLabel1.text = LocalizedUtils.Format("{0}人", data.config.idol);
            node.reward.idolLabel2.text = LocalizedUtils.Format("{0}人", data2.config.idol);
        }
    }

    void reloadLevelUp()
    {
        // When this runs the current company is already the new level, so the old one is looked up
        // by id minus one. For example, a new id of 4 first shows LV.3.
        CompanyData newdata = educationData.currentCompanyData;
        CompanyData olddata = educationData.companyDataRoot.getData(newdata.id - 1);
        EducationUI.CompanyNode node = mainNode.adapterNode.mainNode;
        node.titleLabel.text = LocalizedUtils.Format(olddata.config.name);
        node.lvLabel.text = string.Format("LV.{0}", olddata.id);
        node.reward.idolLabel1.text = LocalizedUtils.Format("{0}人", olddata.config.idol);
        node.reward.idolLabel2.text = LocalizedUtils.Format("{0}人", newdata.config.idol);
        // The hook swaps the title and level to the new data midway through the animation, and
        // Play runs reloadAbility when the animation ends.
        node.levelupAni.SetHook("levelupAction", reloadLevel);
        node.levelupAni.Play(reloadAbility);
        // The reward panel starts hidden and only reloadAbility makes it visible again.
        node.reward.alpha = 0f;
    }

    void reloadLevel()
    {
        CompanyData data = educationData.currentCompanyData;
        EducationUI.CompanyNode node = mainNode.adapterNode.mainNode;
        node.titleLabel.text = LocalizedUtils.Format(data.config.name);
        node.lvLabel.text = string.Format("LV.{0}", data.id);
    }

    void reloadAbility()
    {
        EducationUI.CompanyNode node = mainNode.adapterNode.mainNode;
        node.reward.alpha = 1f;
        node.reward.levelupAni.Play();
    }
}
