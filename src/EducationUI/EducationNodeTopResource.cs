/*
 * Lifts the top resource bar out of this node onto GRoot so it draws above popups, then puts it
 * back. Its screen position is kept both ways by converting through global coordinates.
 */
using FairyGUI;
using UnityEngine;

namespace EducationUI
{
    public partial class EducationNode
    {
        private int _topNodeIndex = -1;

        // 弹窗显示顶部资源时，顶部栏移到最上层（GRoot），关闭后放回原处
        public void showTopResource()
        {
            if (topNode.parent == this)
            {
                // The index is recorded only while the bar is still a child here, so a repeated
                // show call keeps the first index.
                _topNodeIndex = GetChildIndex(topNode);
            }
            Vector2 pos = topNode.LocalToGlobal(Vector2.zero);
            GRoot.inst.AddChild(topNode);
            topNode.xy = GRoot.inst.GlobalToLocal(pos);
        }

        public void hideTopResource()
        {
            if (topNode.parent == this || _topNodeIndex < 0)
            {
                return;
            }
            Vector2 pos = topNode.LocalToGlobal(Vector2.zero);
            // The index is clamped to numChildren in case children were removed meanwhile; the
            // early return covers a bar that was never lifted.
            AddChildAt(topNode, Mathf.Min(_topNodeIndex, numChildren));
            topNode.xy = GlobalToLocal(pos);
        }
    }
}
