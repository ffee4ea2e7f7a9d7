using FairyGUI;

/// The company has reached a new level (status 2): shows the old and new level and idol cap, then
/// finishes the upgrade, which claims the level's reward; once closed, it shows that reward.
public class CompanyUpgradeWindow : PauseWindow<EducationUI.CompanyUpgradeMainNode>
{
    BaseUISource _uiSource;
    CompanyData _companyData;

	public CompanyUpgradeWindow()
	{
        _uiSource = new BaseUISource(true, new string[] { "EducationUI" });
        AddUISource(_uiSource);
        this.PackageName = "EducationUI";
        this.ResourceName = "CompanyUpgradeMainNode";
    }

	public override void Dispose()
	{
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        CompanyData newdata = educationData.currentCompanyData;
        CompanyData olddata = educationData.companyDataRoot.getData(newdata.id - 1) ?? newdata;
        EducationUI.CompanyUpgradeNode node = mainNode.adapterNode.mainNode;
        node.titleLabel.text = LocalizedUtils.Format(newdata.config.name);
        node.lvLabel.text = string.Format("LV.{0}", newdata.id);
        node.reward.idolLabel1.text = LocalizedUtils.Format("{0}人", olddata.config.idol);
        node.reward.idolLabel2.text = LocalizedUtils.Format("{0}人", newdata.config.idol);
        _companyData = newdata;
        educationData.unlockOver(newdata);
        node.levelupAni.Play(() => node.reward.levelupAni.Play());
	}

    public override void OnRemovedFromStageEvent()
    {
        SingletonData<PopupManager>.Instance.ShowWindow(new GetRewardWindow(_companyData.config.reward));
        base.OnRemovedFromStageEvent();
    }
}
