/*
 * Unity UI helpers: measuring text width from font glyph advances, zeroing a RectTransform's z,
 * and truncating a Text with an ellipsis.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{
    public static class UiUtil
    {
        public static float GetTextWidth(string text, Font font, int fontSize)
        {
            // Glyphs must be requested into the font texture at this size first, or
            // GetCharacterInfo cannot find them.
            font.RequestCharactersInTexture(text, fontSize, FontStyle.Normal);
            float totalLen = 0;
            foreach (char c in text)
            {
                CharacterInfo info;
                font.GetCharacterInfo(c, out info, fontSize);
                totalLen += info.advance;
            }

            return totalLen;
        }

        // 将预制体或者节点的z都设置到0
        public static void ResetPosZTo0(GameObject gameObject)
        {
            // The object needs a RectTransform; x and y of the anchored position are kept and only
            // z becomes 0.
            RectTransform item = gameObject.GetComponent<RectTransform>();
            var p = item.anchoredPosition3D;
            var x = p.x;
            var y = p.y;
            p = new Vector3(x, y, 0f);
            item.anchoredPosition3D = p;
        }

        public static void SetTextWithEllipsis(this Text textComponent, string value)
        {
            var generator = new TextGenerator();
            var rectTransform = textComponent.GetComponent<RectTransform>();
            var settings = textComponent.GetGenerationSettings(rectTransform.rect.size);
            generator.Populate(value, settings);

            var charaCount = generator.characterCountVisible;
            string populatedString = value;
            // Example: 20 characters with 12 visible keep the first 9 plus the single-character
            // ellipsis, 10 in all; with fewer than 3 visible, only the ellipsis remains.
            if (value.Length > charaCount)
            {
                populatedString = value.Substring(0, Mathf.Max(0, charaCount - 3));
                populatedString += "…";
            }

            textComponent.text = populatedString;
        }
    }
}
