using FairyGUI;
using UnityEngine;

/// <summary>
/// Helpers over FairyGUI display objects.
/// </summary>
public static class FairyGUIUtils
{
    /// <summary>
    /// Puts the object's renderers in the named sorting layer (guide layer "21", notices "30"),
    /// so they draw above the UI of the default layer.
    /// </summary>
    public static void ChangeGraphicsLayer(DisplayObject displayObject, string layerName)
    {
        if (displayObject == null || displayObject.gameObject == null)
        {
            return;
        }
        foreach (Renderer renderer in displayObject.gameObject.GetComponentsInChildren<Renderer>())
        {
            renderer.sortingLayerName = layerName;
        }
    }
}
