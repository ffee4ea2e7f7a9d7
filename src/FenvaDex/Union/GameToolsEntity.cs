using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// One attachment of a mail: item id and count.
    /// </summary>
    [Serializable]
    public class GameToolsEntity
    {
        public string id;
        public int count;
    }
}
