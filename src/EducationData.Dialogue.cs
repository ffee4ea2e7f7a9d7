public partial class EducationData
{
    /// <summary>
    /// Shortcut to the dialogue config root held by DialogueDataHandler.
    /// </summary>
    public DialogueConfigRoot dialogueConfigRoot { get { return ConfigHandler<DialogueDataHandler>.Instance.configRoot; } }
}
