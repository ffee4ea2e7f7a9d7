using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI 
{
    /// <summary>
    /// "+N" (or "-N") with the item's icon at a position, one row per index, shown while its
    /// animation plays; then it is done and Stop returns it to the pool.
    /// </summary>
    public class IncomeCountNode : GComponent
    {
        public IObjectPool objectPool;
        public bool isAdd = true;
        public bool isDone = false;
        public GLoader iconNode;
        public GTextField countLabel;
        public Transition ani;
        public const string URL = "ui://qplaitbvnge3tah7";

        public void Reload(ObjectKeyCount product, int index, float scale = 1f, int mantoId = 0)
        {
            isDone = false;
            iconNode.url = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(product.Key).FullUrl;
            countLabel.text = (isAdd ? "+" : "-") + product.Count;
            SetScale(scale, scale);
            // Each further item shows one row lower.
            y += index * height * scale;
            ani.Play(() => { isDone = true; });
        }

        public void Stop()
        {
            this.objectPool.ReturnToPool(this);
            this.objectPool = null;
            this.isDone = false;
            this.removeFromParent(false);
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.iconNode = (GLoader)this.GetChildAt(0);
            this.countLabel = (GTextField)this.GetChildAt(1);
            this.ani = this.GetTransitionAt(0);
        }
    }
}
