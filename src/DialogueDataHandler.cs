using Config;
using UnityEngine;
using GameLib.Config;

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
