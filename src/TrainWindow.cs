/*
 * Loads the TrainMainNode layout from the EducationUI package and hands its content to the node's
 * reload with educationNode; Dispose removes the package source added in the constructor.
 */
using FairyGUI;

public class TrainWindow : PopupWindow<EducationUI.TrainMainNode>
{
    BaseUISource _uiSource;
	
	public TrainWindow()
	{
        _uiSource = new BaseUISource(true, new string[] { "EducationUI" });
        AddUISource(_uiSource);
        this.PackageName = "EducationUI";
        this.ResourceName = "TrainMainNode";
    }
	
	public override void Dispose()
	{
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        mainNode.adapterNode.mainNode.reload(educationNode);
    }
}
