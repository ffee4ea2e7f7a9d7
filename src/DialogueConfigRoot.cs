/// <summary>
/// A root of DialogueConfig entries, with all its behaviour inherited from SimpleConfigRoot.
/// </summary>
public class DialogueConfigRoot : SimpleConfigRoot<DialogueConfig>
{
}
