/// <summary>
/// Phases of the company scene (EducationNode.status): prepared, started, running, stopped, over.
/// </summary>
public enum GameStatus
{
    None,
    Prepare,
    Start,
    Progress,
    Stop,
    Over,
}
