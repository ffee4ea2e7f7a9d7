using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Prefabs of the SDK demo's mail UI, from Resources.
    /// </summary>
    public static class PrefabLoader
    {
        public static GameObject LoadMailUiPrefab()
        {
            return Resources.Load<GameObject>("Prefabs/MailUi");
        }

        public static GameObject LoadMailListItem()
        {
            return Resources.Load<GameObject>("Prefabs/MailListItem");
        }
    }
}
