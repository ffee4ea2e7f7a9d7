// 多语言翻译的Key定義
public class LocalizableDefineKey
{
    /// <summary>
    /// Format string; {0} is filled through string.Format.
    /// </summary>
    public const string ServerErrorKey = "ServerErrorKey{0}";

	public const string LocalNotificationContentLogin = "忙完了没，你的艺人都在摸鱼啦，快来压榨他们~";
}
