/*
 * Holds the touch area with the scene and a UI layer. During construction it connects the scene to
 * itself through onInit, which creates the scene's gestures, and adds a touch-begin handler. The
 * scene then calls updateWorldTransform on every position and scale change. reload only stores
 * mainNode.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class WorldNode : GComponent
    {
        public SceneTouchNode touchNode;
        public GComponent uiLayer;
        public const string URL = "ui://i5c3g3lsfg78tadjhr";
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }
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
        /// <summary>
        /// Runs after ConstructFromXML has bound touchNode, so its sceneNode is available to
        /// initialise here.
        /// </summary>
        private void awake()
        {
            touchNode.sceneNode.onInit(this);
            touchNode.sceneNode.onTouchBegin.Add(sceneBtnEvent);
        }
        private void onGObjectDestroy()
        {
        }
        public void reload(EducationNode mainNode)
        {
            this.mainNode = mainNode;
        }
        /// <summary>
        /// SceneNode calls this after each of its position and scale changes, once onInit has given
        /// it this node.
        /// </summary>
        public void updateWorldTransform()
        {
        }
        private void sceneBtnEvent()
        {
        }
        /// <summary>
        /// Switches the main node's page controller to "prize". It reads mainNode, so reload must
        /// have run first.
        /// </summary>
        private void calendarBtnEvent()
        {
            mainNode.page.selectedPage = "prize";
        }
        public static WorldNode CreateInstance()
        {
            return (WorldNode)UIPackage.CreateObject("EducationUI", "WorldNode");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            touchNode = (SceneTouchNode)GetChildAt(0);
            uiLayer = (GComponent)GetChildAt(1);
        }
    }
}
