public partial class EducationData
{
    public StoryDataRoot storyDataRoot { get { return DataHandler<StoryDataHandler>.Instance.dataRoot; } }

    public void saveStory()
    {
        addCacheData("story");
    }

    public int getStoryCurrentId(int pool)
    {
        // Reading the pool's current id also marks the story module dirty, so this getter causes a
        // save on the next lateUpdate.
        var id = storyDataRoot.pool.objectValue(pool).pool.getCurrentId();
        saveStory();
        return id;
    }
}
