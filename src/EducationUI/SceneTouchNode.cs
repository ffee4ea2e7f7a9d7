/*
 * Contains the scene and binds the SceneNode child at index 0. WorldNode reaches the scene through
 * this node and uses it as the host for the scene's pinch and swipe gestures.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class SceneTouchNode : GComponent
    {
        public const string URL = "ui://i5c3g3lsfg78tadjhs";
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }
        public SceneNode sceneNode;
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            awake();
        }
        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }
        private void awake()
        {

        }
        private void onGObjectDestroy()
        {
        }
        public static SceneTouchNode CreateInstance()
        {
            return (SceneTouchNode)UIPackage.CreateObject("EducationUI", "SceneTouchNode");
        }
        /// <summary>
        /// The explicit cast throws if child 0 is not a SceneNode.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            sceneNode = (SceneNode)GetChildAt(0);
        }
    }
}
