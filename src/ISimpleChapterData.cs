public interface ISimpleChapterData
{
    int id { get; }
    int status { get; }
    int index { get; }
    int battleCount { get; }
    bool passStatus { get; }
    bool unlockStatus { get; }
    int passed { get; }
    ISimpleChapterData prev { get; set; }
    ISimpleChapterData next { get; set; }
    string progress { get; }
    ISimpleChapterConfig con { get; }

    bool unlock();
    bool pass();
    void updateParameters(int idx);
}
