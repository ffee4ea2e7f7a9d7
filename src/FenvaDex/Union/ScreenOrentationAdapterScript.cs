/*
 * Keeps a canvas's CanvasScaler reference resolution in step with screen orientation by swapping
 * its width and height whenever the screen switches between landscape and portrait.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    public class ScreenOrentationAdapterScript : MonoBehaviour
    {
        [Header("当前Canvas")]
        [SerializeField] private Canvas canvas;
        /// <summary>
        /// Starting as portrait means a landscape first frame swaps the serialized resolution once;
        /// width equal to height counts as portrait.
        /// </summary>
        private bool isVerticalWithScreen = true;

        private void Update()
        {
            if (Screen.width > Screen.height)
            {
                if (isVerticalWithScreen)
                {
                    ExChangeCanvasReferenceResolutionXY();
                }

                isVerticalWithScreen = false;
            }
            else
            {
                if (!isVerticalWithScreen)
                {
                    ExChangeCanvasReferenceResolutionXY();
                }

                isVerticalWithScreen = true;
            }
        }

        /// <summary>
        /// 交换分辨率的XY
        /// </summary>
        private void ExChangeCanvasReferenceResolutionXY()
        {
            var controlCanvasScaler = canvas.GetComponent<CanvasScaler>();
            var referenceResolution = controlCanvasScaler.referenceResolution;
            var y = referenceResolution.y;
            var x = referenceResolution.x;
            // Example: a reference resolution of 1080x1920 becomes 1920x1080, and the next
            // orientation switch restores it.
            controlCanvasScaler.referenceResolution = new Vector2(y, x);
        }
    }
}
