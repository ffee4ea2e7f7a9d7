/*
 * Chapter module handler that only supplies the module key "chapter"; all chapter config and data
 * work comes from its generic base.
 */
using UnityEngine;

public class ChapterDataHandler : SimpleChapterDataHandler<ChapterConfigRoot, ChapterDataRoot,ChapterDataHandler,ChapterConfig,ChapterData>
{
    public override string module
    {
        get
        {
            return "chapter";
        }
    }
}
