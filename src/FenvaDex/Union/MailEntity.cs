using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// One mail of the SDK mailbox, as its JSON gives it.
    /// </summary>
    [Serializable]
    public class MailEntity
    {
        public int id;
        public string title;
        public bool forever;
        public long start_time;
        public bool is_ack;
        public bool hasGameReward;
    }
}
