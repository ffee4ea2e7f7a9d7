/*
 * Lets the player pick one to five stars, showing the pick by selecting the first stars in order,
 * and closes on the rate button once a star is picked. reloadRate holds the chosen value in _rate
 * and keeps the inner and outer status controllers in step.
 */
using FairyGUI;

/// Asks the player to rate the game with one to five stars.
public class RateWindow : PopupWindow<RateUI.RateMainNode>
{
    BaseUISource _uiSource;

    int _rate;

	public RateWindow()
	{
        _uiSource = new BaseUISource(true, new string[] { "RateUI" });
        AddUISource(_uiSource);
        this.PackageName = "RateUI";
        this.ResourceName = "RateMainNode";
    }

	public override void Dispose()
	{
        _uiSource.RemovePackage();
        base.Dispose();
	}

	protected override void OnInit()
	{
        base.OnInit();
        RateUI.RateNode node = mainNode.adapterNode.mainNode;
        GButton[] stars = { node.star1, node.star2, node.star3, node.star4, node.star5 };
        for (int i = 0; i < stars.Length; i++)
        {
            // A copy is taken in each pass so that every lambda captures its own value; capturing
            // the loop variable i would give every star the value left after the loop ends.
            int rate = i + 1;
            stars[i].onClick.Add(() => reloadRate(rate));
        }
        node.rateBtn.onClick.Add(rateBtnEvent);
        reloadRate(0);
    }

    void reloadRate(int rate)
    {
        _rate = rate;
        RateUI.RateNode node = mainNode.adapterNode.mainNode;
        GButton[] stars = { node.star1, node.star2, node.star3, node.star4, node.star5 };
        for (int i = 0; i < stars.Length; i++)
        {
            // Rate 3 selects stars 0, 1 and 2; rate 0 clears all five.
            stars[i].selected = i < rate;
        }
        node.status.selectedIndex = rate > 0 ? 1 : 0;
        // The outer node mirrors the inner status so both switch together.
        mainNode.adapterNode.status.selectedIndex = node.status.selectedIndex;
    }

    void rateBtnEvent()
    {
        // With no star picked, the button does nothing.
        if (_rate == 0)
        {
            return;
        }
        CloseBtnEvent();
    }
}
