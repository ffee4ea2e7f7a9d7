/*
 * Two search modes with explicit values 0 and 1, so PinYin is the default.
 */
namespace ToolGood.Words
{
    public enum PinYinSearchType
    {
        PinYin = 0,
        AllPinYin = 1,
    }
}
