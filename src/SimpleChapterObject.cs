/*
 * Thin wrapper over an ISimpleChapterDataRoot. Its getters read from the root. Passing a chapter
 * updates the root and then invokes saveChapterAction with this object's mode.
 */
using System;

public class SimpleChapterObject
{
	public ISimpleChapterDataRoot dataRoot;
	public Action<string> saveChapterAction;
	public string mode;

	public int maxPassChapter { get {return dataRoot.maxPassChapter;}}
	public int currentChapter { get {return dataRoot.currentChapter;}}
	public ISimpleChapterData currentChapterData {get {return dataRoot.currentChapterData;}}

	public void passChapter(ISimpleChapterData chapterData, int chapterIndex, bool passed)
	{
		dataRoot.passChapter(chapterData, chapterIndex, passed);
		saveChapter();
	}

	public void saveChapter()
	{
		saveChapterAction?.Invoke(mode);
	}

	public void testPassChapter(int chapter)
	{
		ISimpleChapterData chapterData = dataRoot.getChapterData(chapter);
		// Marks the chapter as passed, using its con.max value as the index.
		dataRoot.passChapter(chapterData, chapterData.con.max, true);
		saveChapter();
	}
}
