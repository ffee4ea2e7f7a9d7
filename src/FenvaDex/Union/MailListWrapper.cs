using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// The mailbox's JSON array, wrapped so JsonUtility can read it.
    /// </summary>
    [Serializable]
    public class MailListWrapper
    {
        public List<MailEntity> MailEntities;
    }
}
