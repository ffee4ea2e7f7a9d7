/*
 * Binds DialogueConfigRoot, with no data root type, to SimpleConfigHandler under module name
 * "dialogue".
 */
using UnityEngine;

public class DialogueDataHandler: SimpleConfigHandler<DialogueConfigRoot, DialogueDataHandler>
{
    public override string module
    {
        get
        {
            return "dialogue";
        }
    }
}
