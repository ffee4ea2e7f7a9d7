/*
 * Binds the story config and data roots to SimpleDataHandler under module name "story".
 */
using GameLib;

public class StoryDataHandler: SimpleDataHandler<StoryConfigRoot, StoryDataRoot, StoryDataHandler>
{
    public override string module {
        get { return "story"; }
    }
}
