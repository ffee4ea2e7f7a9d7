/*
 * Speech-bubble behaviour for a human unit: a Show/Hide state machine plus a timer that picks a
 * random line from config.guide. start takes a bubble node from mainNode's pool, adds it hidden to
 * the world's UI layer and sets Hide. stop hides the bubble and returns the node to the pool. A
 * static flag limits the scene to one bubble at a time: startDialogue refuses while it is set, the
 * Show action sets it and records ownership, and the Hide action clears it only for its owner.
 * Each update places the bubble above the unit and then advances the speaking timer.
 */
using EducationUI;
using FairyGUI;
using System;
using UnityEngine;

public class HumanDialogType
{
    public const int Normal = 0;      // 正常运行型
    public const int Event = 1;       // 特殊事件型
}

public class HumanDialogueStatus
{
    public const int None = 0;
    public const int Show = 1;
    public const int Hide = 2;
}

public class HumanDialogueObject : UnitObject
{
    public float showDuration = 3f;     // 显示时间
    public float interval = 10f;     // 说话间隔

    public HumanDialogueNode dialogueNode = null;

    public event Action dialogStopEvent;
    /// <summary>
    /// One-shot callback from stopDialogue. It is cleared just before it is invoked, once the hide
    /// animation ends.
    /// </summary>
    private Action stopEvent = null;
    /// <summary>
    /// True only while this object is the one that set hasDialogueInScene, so another human's Hide
    /// cannot clear the flag.
    /// </summary>
    private bool ownsSceneDialogue = false;

    /// <summary>
    /// Elapsed time and target time for the current Show period. The target is taken from
    /// showDuration.
    /// </summary>
    private float currentDelay = 0f;
    private float delay = 0f;

    public DialogueConfig config = null;

    /// <summary>
    /// Timer for automatic speech. The first wait is interval, and later waits are randomized.
    /// </summary>
    private float currentDialogueDelay = 0f;
    private float dialogueDelay = 0f;

    public bool inDialogue { get { return this.baseStatus == HumanDialogueStatus.Show; } }

    protected override bool needStatusObject { get { return true; } }

    /// <summary>
    /// Shared by every instance, and it gates startDialogue.
    /// </summary>
    public static bool hasDialogueInScene = false;

    protected override void init()
    {
        base.init();

        statusActions[HumanDialogueStatus.Hide] = runHideAction;
        statusActions[HumanDialogueStatus.Show] = runShowAction;
        updateActions[HumanDialogueStatus.Show] = updateShow;
    }

    public override void start()
    {
        base.start();

        this.dialogueDelay = this.interval;
        this.currentDialogueDelay = this.dialogueDelay;

        this.dialogueNode = this.mainNode.popHumanDialogueNode();
        this.mainNode.worldNode.uiLayer.AddChild(this.dialogueNode);
        this.dialogueNode.visible = false;

        this.baseStatus = HumanDialogueStatus.Hide;
    }

    /// <summary>
    /// Hide is requested before the node returns to the pool. base.stop then resets the status to
    /// 0.
    /// </summary>
    public override void stop()
    {
        this.stopDialogue(null);
        this.mainNode.pushHumanDialogueNode(this.dialogueNode);

        base.stop();
    }

    public override void update(float dt)
    {
        base.update(dt);

        this.updateDialoguePos();
        this.updateDialogue(dt);
    }

    public void updateDialoguePos()
    {
        // Anchors the bubble at the unit node's top edge (local y = -height), converted into the
        // bubble's parent space. sortingOrder follows y, so bubbles lower on screen sort higher.
        Vector2 pos = this.unit.node.TransformPoint(new Vector2(0, -this.unit.node.height), this.dialogueNode.parent);
        this.dialogueNode.xy = pos;
        this.dialogueNode.sortingOrder = (int)pos.y;
    }

    private void updateDialogue(float dt)
    {
        this.currentDialogueDelay += dt;

        // Speaks only when a config is set. Each line is shown for 3 seconds. The next wait is
        // half the interval plus a random term, so with an interval of 10 it is 5 seconds plus
        // that term.
        if (this.currentDialogueDelay >= this.dialogueDelay && this.config != null)
        {
            string text = ListConvert.getRandomOne(this.config.guide, false);
            this.startDialogue(text, 3f);
            this.currentDialogueDelay = 0f;
            this.dialogueDelay = interval / 2f + FloatConvert.toCCRandom01(interval / 2f);
        }
    }

    private void updateShow(float dt)
    {
        this.currentDelay += dt;

        // After showDuration the status switches to Hide, but the node is still made visible in
        // this frame.
        if (this.currentDelay >= this.delay)
        {
            this.baseStatus = HumanDialogueStatus.Hide;
        }

        this.dialogueNode.visible = true;
        this.dialogueNode.dialogNode.visible = true;
    }

    public void startDialogue(string text, float showDuration = 3f)
    {
        // Ignored while any human in the scene holds the bubble flag, including this one.
        if(hasDialogueInScene)
        {
            return;
        }

        this.dialogueNode.dialogNode.title.text = text;
        this.showDuration = showDuration;
        this.baseStatus = HumanDialogueStatus.Show;
    }

    public void stopDialogue(Action callBack = null)
    {
        // A new callback replaces any earlier one that has not yet fired.
        this.stopEvent = callBack;
        this.baseStatus = HumanDialogueStatus.Hide;
    }

    private void runHideAction()
    {
        this.currentDelay = 0f;
        this.delay = 10f + FloatConvert.toCCRandom01(10f);

        // The stop callback is cleared before it runs, so it fires only once. dialogStopEvent
        // fires on every hide.
        this.dialogueNode.hideAni.Play(() =>
        {
            Action callBack = this.stopEvent;
            this.stopEvent = null;
            callBack?.Invoke();
            this.dialogStopEvent?.Invoke();
        });

        // Releases the scene-wide flag only if this object set it.
        if (this.ownsSceneDialogue)
        {
            hasDialogueInScene = false;
            this.ownsSceneDialogue = false;
        }
    }

    private void runShowAction()
    {
        this.dialogueNode.showAni.Play();

        this.currentDelay = 0f;
        this.delay = this.showDuration;

        hasDialogueInScene = true;
        this.ownsSceneDialogue = true;
    }
}
