/// <summary>
/// Whether the guide layer lets touches through (Normal) or blocks them (Block).
/// </summary>
public enum GuideNodeLayerTouchStatus
{
    Normal,
    Block,
}
