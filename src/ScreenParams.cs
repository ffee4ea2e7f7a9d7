/// <summary>
/// Design size of the UI (portrait 1080x1920) and the safe heights kept free on notched screens.
/// </summary>
public static class ScreenParams
{
    public const float Width = 1080f;
    public const float Height = 1920f;

    public const float IphoneXTopHeight = 126f;
    public const float IphoneXBottomHeight = 98f;

    /// <summary>The guide layer stays above pop-up windows and below the locus and network-loading overlays.</summary>
    public const int GuideLayerSortingOrder = 99999;
}
