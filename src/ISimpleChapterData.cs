/// <summary>
/// Per-chapter state: id, status, battle count, next link, config, unlock, pass.
/// </summary>
public interface ISimpleChapterData
{
    int id { get; }
    int status { get; }
    int battleCount { get; }
    ISimpleChapterData next { get; set; }
    ISimpleChapterConfig con { get; }

    bool unlock();
    bool pass();
    void updateParameters(int idx);
}
