/*
 * Carries a screen-record operation in its Operate property, along with three setter methods that
 * accept editor, frame-interval and average-bit values.
 */
namespace FenvaDex.Union
{
    public sealed class LGScreenRecordDTO
    {
        public LGScreenRecordOperate Operate { set; get; }
       
        public void SetIsNeedEditor(bool isNeed)
        {
           
        }

        public void SetFrameIntervalKey(int frameInterval)
        {
           
        }

        public void SetAverageBit(double averageBits)
        {
           
        }
    }
}
