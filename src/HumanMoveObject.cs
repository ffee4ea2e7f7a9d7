/*
 * Wandering behaviour for a human, built as a status loop that goes Hold, then Move, then Stay,
 * then back to Hold. start puts the unit at a random point in the human's move area and enters
 * Hold. Hold waits a random time and has already picked a new random target. Move steps toward
 * that target each frame until it passes it. Stay waits one second. While paused is set the whole
 * update is skipped, timers included.
 */
using FairyGUI;
using UnityEngine;

public class HumanMoveStatus
{
    public const int None = 0;
    public const int Hold = 1;       // 保持
    public const int Move = 2;       // 移动
    public const int Stay = 3;       // 停留
}

public class HumanMoveObject : UnitObject
{
    public GGraph moveAreaNode = null;
    private Vector2 targetPos = Vector2.zero;
    private float currentDelay = 0;
    private float delay = 0;
    private float speed = 1.5f;

    public bool paused = false;

    protected override bool needStatusObject { get { return true; } }

    protected override void init()
    {
        base.init();

        this.statusActions[HumanMoveStatus.Hold] = runHoldAction;
        this.statusActions[HumanMoveStatus.Move] = runMoveAction;
        this.statusActions[HumanMoveStatus.Stay] = runStayAction;
        this.updateActions[HumanMoveStatus.Hold] = updateHold;
        this.updateActions[HumanMoveStatus.Move] = updateMove;
        this.updateActions[HumanMoveStatus.Stay] = updateStay;
    }

    public override void start()
    {
        base.start();

        // The unit must be a Human, since the area is read from it.
        this.moveAreaNode = (this.unit as Human).moveAreaNode;
        this.unit.node.xy = this.getRandomPos();

        this.baseStatus = HumanMoveStatus.Hold;
    }

    /// <summary>
    /// Picks a random point within the area's width and height in the area's local space. The point
    /// is converted into the unit node's parent space so it can be assigned to xy directly.
    /// </summary>
    private Vector2 getRandomPos()
    {
        Vector2 ret = new Vector2(
            FloatConvert.toCCRandom01(this.moveAreaNode.width),
            FloatConvert.toCCRandom01(this.moveAreaNode.height));

        return this.moveAreaNode.TransformPoint(ret, this.unit.node.parent);
    }

    public override void stop()
    {
        base.stop();
    }

    /// <summary>
    /// While paused the status object is not advanced, so every timer freezes.
    /// </summary>
    public override void update(float dt)
    {
        if(this.paused)
        {
            return;
        }

        base.update(dt);
    }

    private void runHoldAction()
    {
        this.currentDelay = 0f;
        this.delay = 2f + FloatConvert.toCCRandom01(3f);

        // The target is chosen when Hold begins, before any movement.
        this.targetPos = this.getRandomPos();
    }

    private void runMoveAction()
    {
    }

    private void runStayAction()
    {
        // Stay always lasts 1 second.
        this.currentDelay = 0f;
        this.delay = 1f;
    }

    private void updateHold(float dt)
    {
        this.currentDelay += dt;

        if (this.currentDelay >= this.delay)
        {
            this.baseStatus = HumanMoveStatus.Move;
        }
    }

    private void updateMove(float dt)
    {
        this.currentDelay += dt;

        // Each frame moves a fixed 1.5 units whatever dt is. a is the heading before the step and
        // c the heading after it. When the step passes the target, c reverses: from x=9 toward
        // x=10 the unit steps to 10.5, giving a=(1,0) and c=(-1,0), so it switches to Stay.
        Vector2 a = (this.targetPos - this.unit.node.xy).normalized;
        Vector2 b = this.unit.node.xy + (a * this.speed);

        // sortingOrder 这东西，经测试，它是就近的同层级中按sortingOrder进行排序
        // 哪怕你是娃儿他爹，你的sortingOrder比娃儿要远小！
        this.unit.node.sortingOrder = (int)b.y;

        Vector2 c = (this.targetPos - b).normalized;
        this.unit.node.xy = b;
        // Faces right when moving toward positive x, and is mirrored otherwise.
        this.unit.node.scaleX = (a.x > 0f) ? 1 : -1;

        if (a != c)
        {
            this.baseStatus = HumanMoveStatus.Stay;
        }
    }

    private void updateStay(float dt)
    {
        this.currentDelay += dt;

        if (this.currentDelay >= this.delay)
        {
            this.baseStatus = HumanMoveStatus.Hold;
        }
    }
}
