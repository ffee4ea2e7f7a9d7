/// <summary>
/// The kind of animation a unit's node plays.
/// </summary>
public enum UnitAnimeType
{
    None,
}
