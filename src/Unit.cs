/*
 * Defines a pooled game entity that ties a FairyGUI node, a Rigidbody2D with its colliders, a
 * skill manager, an optional state machine and Spine animation into one lifecycle. getUnit takes
 * an instance from DataUtils by class name and runs createNow, which calls Awake and then a fixed
 * chain of create steps; the last step calls pop to activate the unit. pop and push turn enable
 * and visible on and off and run mirrored hook chains, and push returns the config dictionary to
 * DataUtils. deleteNow disposes through push(true) and then destroys colliders, body and node.
 * While active, update(dt) drives unit objects, skills, the state machine, the skeleton body and
 * the sort group. Physics contacts are routed to handler methods named per partner unit type,
 * which are invoked through cached reflection delegates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EducationUI;
using FairyGUI;
using System.Reflection;
using GameLib.NotificationCenter;
using UnityEngine.Rendering;
using UI = UnityEngine.UI;

public class Unit : NSObject, LocusProtocol
{
    /// <summary>
    /// Kept apart from the Rigidbody2D so the type can be chosen before a body exists; createBody
    /// copies it onto the new body, and the setter forwards it only when bodyExist is true.
    /// </summary>
    RigidbodyType2D _bodyType = RigidbodyType2D.Static;
    /// <summary>
    /// Logical linear velocity read by getBodyVelocity, fixAngleByLinearVelocity and
    /// updateScaleXByLinearVelocity; the velocity setters in this class write only this field,
    /// never the Rigidbody2D.
    /// </summary>
    Vector2 _velocity = Vector2.zero;
    /// <summary>
    /// Base opacity before _opacityRate is applied; for example 0.8 with a rate of 0.5 gives a node
    /// alpha of 0.4.
    /// </summary>
    float _opacity = 1;

    /// <summary>
    /// Set from the creation parameters and again on every pop; push hands it back to
    /// DataUtils.pushDict and nulls it, so it is null while the unit is pushed.
    /// </summary>
    protected Dictionary<string, object> _config;
    public Dictionary<string, object> config { get { return _config; } }

    // Fixed
    public int group;
    /// <summary>
    /// Spine skeleton used by playAnime and the time scale; when it is null, skeleton group
    /// registration and time-scale updates are skipped.
    /// </summary>
    public Spine.Unity.SkeletonAnimation sa { get; protected set; }
    
    /* parent node */
    public virtual GComponent parentNode { get { return null; } }

    /* <2d object> */

    // 数据
    public int id;
    /// <summary>
    /// Deferred-removal flags: deleteDirty sets one of them depending on supportStack, and
    /// deleteNow sets both. Either flag makes active false and makes update return early; pop
    /// clears only pushLater.
    /// </summary>
    public bool deleteLater;
    public bool pushLater;

    // Skill
    public SkillManager skillManager { get; private set; }
    /// <summary>
    /// Passed to the SkillManager constructor in Awake, so an override must be valid before
    /// createNow runs.
    /// </summary>
    public virtual Dictionary<string, SkillConfigObject> skillConfigPlist 
    { 
        get { return DataUtils.Instance.unitSkillConfig; } 
    }

    // FSM
    public StateMachine stateMachine { get; private set; }
    /// <summary>
    /// Checked at every stateMachine use because Awake creates the machine only when this returns
    /// true; otherwise stateMachine stays null.
    /// </summary>
    public virtual bool needStateMachine { get { return false; } }

    // 显示
    public GComponent node;
    /// <summary>
    /// Same guard pattern as needStateMachine: skeletonBody is created in prepareCreate only when
    /// this returns true, and update, popExtraParts and pushExtraParts test it again before use.
    /// </summary>
    protected virtual bool needSkeletonBody { get { return true; } }
    protected UnitSkeletonBody skeletonBody { get; private set; }
    /// <summary>
    /// Guards every node-backed property: when false, getters return defaults (scale one, rotation
    /// 0, position zero), setters do nothing, and gameObject returns null. deleteNode sets it
    /// false.
    /// </summary>
    public bool nodeExist { get; protected set; }

    public UnitAnimeType animeType;

    // 状态
    public bool enable { get; private set; }

    // 外部数据
    public UnitOtherData otherData { get; private set; }

    // 帮助
    public EducationNode mainNode;

    /// <summary>
    /// Cleared in pushExtraParts so a pooled unit does not keep a reference to the unit that
    /// produced it.
    /// </summary>
    public Unit sourceUnit;

    /// <summary>
    /// mainNode and group must be set before createNow, because pop reaches popPrepare, which reads
    /// unitMgr through mainNode, and popStack indexes unitMgr.unitStacks by group.
    /// </summary>
    public static Unit getUnit(EducationNode mainNode, 
        string className, 
        Dictionary<string, object> userInfo, 
        int group)
    {
        Unit unit = DataUtils.Instance.getObject<Unit>(className);
        unit.mainNode = mainNode;
        unit.group = group;
        unit.createNow(userInfo);
        return unit;
    }
    
    /* <runtime> */

    protected virtual void Awake()
    {
        // Called from createNow rather than relied on as a Unity message, so every reuse rebuilds
        // the skill manager, the optional state machine, the collider tables, the delegate caches
        // and otherData.
        skillManager = new SkillManager(skillConfigPlist);
        skillManager.unit = this;

        if (needStateMachine)
        {
            stateMachine = new StateMachine();
            stateMachine.unit = this;
        }

        // Makes the next updateLayer reset currentLayer to originLayer.
        _currentLayerDirty = true;

        colliderTable = new Dictionary<Collider2D, string>();
        // Appended colliders are tracked in a list taken from a DataUtils pool, while
        // colliderTable is a fresh dictionary.
        appendcolliderTable = DataUtils.Instance.popCollider2D();

        // Must run before any invokeMethod or contact callback, since those look up delegates in
        // the dictionaries created here.
        OnInitDelegate();

        deleteLater = false;
        pushLater = false;
        enterStack = false;

        otherData = new UnitOtherData();
    }

    /// <summary>
    /// The order matters. Awake builds the helpers before _config is stored. prepareCreate creates
    /// the skeleton body and the unit object list that the later pop uses. createBody attaches to
    /// gameObject, which only resolves once the node exists. createExtraParts ends with pop, which
    /// makes the unit active.
    /// </summary>
    public virtual void createNow(Dictionary<string, object> parameters)
    {
        Awake();

        _config = parameters;

        prepareCreate();

        createNode();

        createBody();

        createFixture();
        
        createExtraParts();
    }

    public Action<Unit> pushAction;
    public bool bodyExist;
    /// <summary>
    /// True only for an enabled unit that is not flagged for deletion or pushing; update applies
    /// the same three checks inline.
    /// </summary>
    public virtual bool active 
    { 
        get { return !deleteLater && !pushLater && enable; } 
    }

    public virtual bool assailable { get; }

    protected virtual void prepareCreate()
    {
        // skeletonBody is created once per createNow and then reused across pops, where it
        // registers and unregisters sa as a group.
        if (needSkeletonBody)
        {
            skeletonBody = new UnitSkeletonBody();
            skeletonBody.unit = this;
        }

        // Must run before createExtraParts, because the pop inside it iterates _unitObjects.
        prepareUnitObject();
    }

    protected virtual void createNode()
    {
    }

    protected virtual void createBody()
    {
        // Skips creation when a body has already been assigned, so a subclass can set body itself
        // beforehand.
        if (bodyExist)
        {
            return;
        }
        
        body = createBody(gameObject);

        // Applies originLayer now that the body exists, because _currentLayerDirty was set in
        // Awake.
        updateLayer();
    }

    private Rigidbody2D _body;
    /// <summary>
    /// The setter keeps bodyExist in step with the field; deleteBody assigns null to clear it.
    /// </summary>
    public virtual Rigidbody2D body
    {
        get { return _body; }
        set
        {
            _body = value;

            bodyExist = _body != null;
        }
    }

    public virtual RigidbodyType2D bodyType
    {
        get { return _bodyType; }
        // The new type reaches the live Rigidbody2D only if one exists; otherwise it is picked up
        // by the next createBody.
        set
        {
            _bodyType = value;
            if (bodyExist)
            {
                body.bodyType = _bodyType;
            }
        }
    }

    protected virtual void createFixture()
    { 
    }

    protected virtual void createExtraParts()
    {
        // pop receives the same dictionary already stored in _config. pop is what sets enable and
        // visible and starts the unit objects, skills' owner state and sort group.
        pop(_config);

        // Adds the UnitNode component only when a node-backed gameObject exists; deleteBody
        // destroys it again.
        if (nodeExist)
        {
            unitNode = gameObject.AddComponent<UnitNode>();
            unitNode.unit = this;
        }
    }

    public void update(float dt)
    {
        // Skips the whole frame for disabled, deleted or pushed units, so hooks never run on a
        // unit sitting in the pool.
        if(!enable || deleteLater || pushLater)
        {
            return;
        }
        
        // Runs unit objects, skills and the state machine before the skeleton body and sort group
        // are advanced.
        enableUpdate(dt);

        if (needSkeletonBody)
        {
            skeletonBody.update(dt);
        }

        // Does nothing unless startSortGroup marked the group dirty, so the sorting order is
        // applied once on the first frame after a pop.
        updateSortGroup(dt);
    }

    public virtual void enableUpdate(float dt)
    {
        updateUnitObject(dt);

        skillManager.update(dt);
        // Calls update and then midUpdate on the skill manager in the same frame, always in that
        // order.
        skillManager.midUpdate(dt);

        if (needStateMachine)
        {
            stateMachine.Update(dt);
        }
    }

    protected virtual void deleteExtraParts()
    {
        // The dispose flag bypasses push's early return for already-disabled units, so a unit that
        // is sitting in the pool is still torn down and removed from its stack.
        push(true);

        if (needStateMachine)
        {
            stateMachine.End(true);
        }

        skillManager.stop();
    }

    protected virtual void deleteFixture()
    {
        // Destroys every tracked collider, appended ones included, and clears both tables.
        forceDestroyAllFixtures();
    }

    protected virtual void deleteBody()
    {
        if (bodyExist)
        {
            // DestroyImmediate removes the component at once rather than at the end of the frame,
            // so bodyExist and the body reference are cleared consistently in the same call.
            UnityEngine.Object.DestroyImmediate(body);
            body = null;
        }

        if (unitNode != null)
        {
            UnityEngine.Object.DestroyImmediate(unitNode);
            unitNode = null;
        }
    }

    protected virtual void deleteNode()
    {
        nodeExist = false;
    }

    /// <summary>
    /// Tears down in the order extras, fixtures, body, node. It then drops mainNode and sets both
    /// flags so update and active treat the unit as gone. Any access to noticeCenter, mainData or
    /// unitMgr after this point dereferences the null mainNode.
    /// </summary>
    public virtual void deleteNow()
    {
        deleteExtraParts();

        deleteFixture();

        deleteBody();

        deleteNode();

        mainNode = null;

        deleteLater = true;
        pushLater = true;

        OnDestroy();
    }

    protected virtual void OnDestroy()
    {
    }

    protected virtual bool freezeRotation { get { return true; } }

    public virtual void pause()
    {}

    public virtual void resume()
    {}

    /* <2d object> */

    // popAndPush
    public virtual void pop(Dictionary<string, object> parameters)
    {
        // Reactivates a created or pooled unit with new parameters. It resets the layer flag and
        // the enable, visible and pushLater state, then runs the pop hooks in the order prepare,
        // stack, node, body, fixture and extra parts.
        _config = parameters;

        _currentLayerDirty = true;

        enable = true;

        // The visible setter acts only on a change; it updates node visibility and reapplies the
        // layer.
        visible = true;

        pushLater = false;
        
        // Assigns a fresh id from unitMgr on every pop, so a reused instance never keeps its
        // previous id.
        popPrepare();

        popStack();
        popNode();
        popBody();
        popFixture();

        popExtraParts();
    }

    public virtual void push(bool dispose = false)
    {
        // Repeated pushes of a disabled unit do nothing, but a dispose push always proceeds.
        if(!enable && !dispose)
        {
            return;
        }

        // The hooks run in reverse of pop's order: extras first, then fixture, body, node, stack
        // and finally pushOver.
        pushExtraParts();

        pushFixture();
        pushBody();
        pushNode();

        pushStack(dispose);

        pushOver(dispose);

        enable = false;
        
        visible = false;

        if(_config != null)
        {
            // The config dictionary goes back to the DataUtils pool with true, and the field is
            // nulled so it cannot be returned twice.
            DataUtils.Instance.pushDict(_config, true);
            _config = null;
        }
    }

    public virtual void popPrepare()
    {
        // Ids come from the manager reached through mainNode, so mainNode must be set before the
        // first pop.
        id = unitMgr.getUnitId();
    }

    public virtual void popNode()
    {
    }

    public virtual void popBody()
    {
    }

    public virtual void popFixture()
    {
    }

    public virtual void popExtraParts()
    {
        // Resets per-use state. On the first pop _timeScaleRate is still 0, so setting timeScale
        // to 1 first applies 1×0=0 to sa, and setting the rate to 1 then applies 1×1=1.
        pushAction = null;

        otherData.reset();

        timeScale = 1;
        timeScaleRate = 1;

        startUnitObject();

        // sa may be null for units without Spine, in which case no skeleton group is registered.
        if (needSkeletonBody && sa != null)
        {
            skeletonBody.addGroup(sa);
        }

        // Adds the SortingGroup only when needSortGroup is true, and marks it for an order update
        // on the next frame.
        startSortGroup();
    }

    public virtual void pushOver(bool dispose = false)
    {
    }

    public virtual void pushNode()
    {
        
    }

    public virtual void pushBody()
    {
    }

    public virtual void pushFixture()
    {
    }

    public virtual void pushExtraParts()
    {
        // The pushAction callback is invoked at most once per push and then cleared; popExtraParts
        // also clears it, so a callback never survives into the next use.
        sourceUnit = null;

        if (pushAction != null)
        {
            pushAction(this);
            pushAction = null;
        }
        // Skills are removed here, while pushed units keep their skill manager for reuse.
        skillManager.removeAllSkills();

        stopUnitObject();

        if (needSkeletonBody && sa != null)
        {
            skeletonBody.removeGroup(sa);
        }

        stopSortGroup();
    }

    public void deleteDirty()
    {
        // Stack-capable units are flagged for pushing back to the pool, while others are flagged
        // for deletion; either flag stops update.
        if (supportStack)
        {
            pushLater = true;
        }
        else
        {
            deleteLater = true;
        }
    }

    public virtual float playAnime(string anime, bool loop)
    {
        // Plays on track 0 and returns whatever sa.setAnimation reports. There is no null check
        // here, so it requires sa to be set.
        return sa.setAnimation(anime, loop, 0);
    }

    // 刚体
    public virtual UnitLayer originLayer { get { return UnitLayer.Default; } }

    private UnitLayer _currentLayer;
    /// <summary>
    /// The setter writes gameObject.layer only when the unit is visible and has a node; hidden
    /// units keep the Default layer until visible calls updateLayer.
    /// </summary>
    public UnitLayer currentLayer 
    {
        get { return _currentLayer; } 
        set 
        { 
            _currentLayer = value; 
            if(_visible && nodeExist)
            {
                gameObject.layer = (int)_currentLayer;
            }
        }
    }

    protected bool _currentLayerDirty;
    protected bool _visible;
    protected virtual void updateLayer()
    {
        // On the first call after a pop or Awake, currentLayer is reset to originLayer and the
        // flag is cleared.
        if(_currentLayerDirty)
        {
            currentLayer = originLayer;
            _currentLayerDirty = false;
        }

        if (!nodeExist)
        {
            return;
        }
        // For example, a hidden unit whose currentLayer is not Default still gets the Default
        // layer, and becoming visible restores currentLayer.
        gameObject.layer = _visible ? (int)currentLayer : (int)UnitLayer.Default;
    }

    /// <summary>
    /// Unity trigger and collision callbacks are both folded into three phases (begin, presolve,
    /// end), each wrapped in a Contact2D built from this unit and the other collider or collision.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        OnBeginContact(new Contact2D(this, other));
    }

    public void OnTriggerStay2D(Collider2D other)
    {
        OnPresolveContact(new Contact2D(this, other));
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        OnEndContact(new Contact2D(this, other));
    }
    
    public void OnCollisionEnter2D(Collision2D coll)
    {
        OnBeginContact(new Contact2D(this, coll));
    }
    
    public void OnCollisionStay2D(Collision2D coll)
    {
        OnPresolveContact(new Contact2D(this, coll));
    }

    public void OnCollisionExit2D(Collision2D coll)
    {
        OnEndContact(new Contact2D(this, coll));
    }

    private void OnBeginContact(Contact2D contact)
    {
        // The handler name comes from DataUtils keyed by the other unit's unitType, so one unit
        // can react differently to each kind of partner.
        OnContact(DataUtils.Instance.getBeginContact(contact.otherUnit.unitType), contact);
    }

    private void OnPresolveContact(Contact2D contact)
    {
        OnContact(DataUtils.Instance.getPresolveContact(contact.otherUnit.unitType), contact);
    }

    private void OnEndContact(Contact2D contact)
    {
        OnContact(DataUtils.Instance.getEndContact(contact.otherUnit.unitType), contact);
    }

    private void OnContact(string methodString, Contact2D contact)
    {
        invokeContact(methodString, contact);
    }

    /// <summary>
    /// Maps each collider created through createFixture to its userData string;
    /// updateFixturesSensor filters on these values.
    /// </summary>
    Dictionary<Collider2D, string> _colliderTable;
    public Dictionary<Collider2D, string> colliderTable 
    {
        get { return _colliderTable; }
        private set { _colliderTable = value; }
    }

    /// <summary>
    /// Holds colliders created with append set to true; destroyAllFixtures(false) leaves them
    /// alive.
    /// </summary>
    ExtendList<Collider2D> _appendcolliderTable;
    public ExtendList<Collider2D> appendcolliderTable 
    { 
        get { return _appendcolliderTable; }
        private set { _appendcolliderTable = value; }
    }

    #region Macros
    private float _angularVelocity;
    protected float angularVelocity
    {
        get { return _angularVelocity; }
        // For non-static bodies, rotation is frozen exactly when the value is zero and unfrozen
        // otherwise; static bodies only receive the value. Without a body, the value is only
        // stored.
        set 
        { 
            _angularVelocity = value;
            if (bodyExist)
            {
                if (body.bodyType != RigidbodyType2D.Static)
                {
                    body.freezeRotation = FloatConvert.isAbsZero(_angularVelocity);
                }
                body.angularVelocity = _angularVelocity;
            }
        }
    }

    protected Vector2 velocity
    {
        get { return _velocity; }
        set { _velocity = value; }
    }

    /// <summary>
    /// Write-only, and the value is ignored when no body exists.
    /// </summary>
    public Vector2 centerOfMass
    {
        set 
        { 
            if (bodyExist)
            {
                body.centerOfMass = value;
            }
        }
    }

    public virtual Vector2 bodyCenter
    {
        // Defaults to the node position; contact, angle and velocity helpers go through
        // bodyCenter, so overriding it shifts all of them.
        get { return position; }
        set { position = value; }
    }

    public virtual Vector2 damageCenter
    {
        get { return position; }
        set { position = value; }
    }

    protected virtual float mass { get { return UnitMass.Unit; } }
    protected virtual float gravityScale { get { return 0; } }

    public virtual string unitType { get { return "Unit"; } }

    /// <summary>
    /// Decides isTrigger for each new collider from its userData; the default makes every collider
    /// a trigger.
    /// </summary>
    protected virtual bool sensor(string userData) { return true; }
    
    #endregion

    public UnitNode unitNode;

    /// <summary>
    /// Delegate caches keyed by method name and split by arity, zero or one argument; a null entry
    /// records a failed lookup.
    /// </summary>
    private Dictionary<string, System.Action> _delegates0;
    
    private Dictionary<string, System.Action<object>> _delegates1;

    /// <summary>
    /// Cache for contact handlers, filled by invokeContact.
    /// </summary>
    private Dictionary<string, System.Action<Contact2D>> _contactDelegates;

    private void OnInitDelegate()
    {
        _delegates0 = new Dictionary<string, System.Action>();
        _delegates1 = new Dictionary<string, System.Action<object>>();
        _contactDelegates = new Dictionary<string, System.Action<Contact2D>>();
    }

    #region Macro Property
    public virtual Vector2 scale
    {
        get 
        {
            if (nodeExist)
            {
                return node.scale;
            }
            return Vector2.one;
        }
        set 
        {
            if (nodeExist)
            {
                node.scale = value;
            }
        }
    }

    public virtual float scaleX
    {
        get 
        {
            if (nodeExist)
            {
                return node.scaleX;
            }
            return 1;
        }
        set 
        {
            if (nodeExist)
            {
                node.scaleX = value;
            }
        }
    }

    public virtual float scaleY
    {
        get 
        {
            if (nodeExist)
            {
                return node.scaleY;
            }
            return 1;
        }
        set 
        {
            if (nodeExist)
            {
                node.scaleY = value;
            }
        }
    }

    public virtual float rotation
    {
        get 
        {
            if (nodeExist)
            {
                return node.rotation;
            }
            return 0;
        }
        set 
        {
            if (nodeExist)
            {
                node.rotation = value;
            }
        }
    }

    /// <summary>
    /// Goes through rotation, so without a node the getter returns 0 and the setter does nothing.
    /// </summary>
    public virtual float radian
    {
        get
        {
            if (nodeExist)
            {
                return FloatConvert.toRadian(rotation);
            }
            return 0;
        }
        set
        {
            if (nodeExist)
            {
                rotation = FloatConvert.toAngle(value);
            }
        }
    }

    public virtual Vector2 position
    {
        get 
        {
            if (nodeExist)
            {
                return node.xy;
            }
            return Vector2.zero;
        }
        set 
        {
            if (nodeExist)
            {
                node.xy = value;
            }
        }
    }

    public virtual bool visible
    {
        get { return _visible; }
        set
        {
            // The early return keeps updateLayer from running when the value does not change.
            if (_visible == value)
                return;

            _visible = value;

            if (nodeExist)
            {
                node.visible = value;
            }

            updateLayer();
        }
    }

    public virtual float opacity
    {
        get
        {
            // Returns the combined value, not the stored base.
            return _opacity * _opacityRate;
        }
        set
        {
            // The base value is stored even without a node, so it takes effect the next time
            // opacityRate is set.
            _opacity = value;
            var opacity = _opacity * _opacityRate;
            if (nodeExist)
            {
                node.alpha = opacity;
            }
        }
    }

    float _opacityRate = 1;
    /// <summary>
    /// Setting the rate reapplies the base opacity, so node alpha becomes the product; for example
    /// a base of 1 with a rate of 0.3 gives alpha 0.3.
    /// </summary>
    public float opacityRate
    {
        get { return _opacityRate; }
        set 
        {
            _opacityRate = value;
            this.opacity = _opacity;
        }
    }

    public virtual Vector2 size
    {
        // Reads node directly without a nodeExist check, so it requires node to be set.
        get
        {
            return node.size;
        }
    }
    #endregion

    #region Calculate Data
    public float fixRotation { get; protected set; }
    public float fixRadian { get { return FloatConvert.toRadian(fixRotation); } } 
    protected FixAngleType _fixAngleType;
    public virtual FixAngleType fixAngleType 
    { 
        get { return _fixAngleType; }
        set { _fixAngleType = value; }
    }
    /// <summary>
    /// Resolved from the FairyGUI display object on each access; it returns null when there is no
    /// node.
    /// </summary>
    public GameObject gameObject
    {
        get
        {
            if (!nodeExist)
            {
                return null;
            }
            return node.displayObject.gameObject;
        }
    }

    /// <summary>
    /// Configures the body from the virtual bodyType, freezeRotation, gravityScale and mass, with
    /// both drags set to zero and automatic mass disabled, so the mass override always applies.
    /// </summary>
    protected Rigidbody2D createBody(GameObject go)
    {
        var bd = go.AddComponent<Rigidbody2D>();
        bd.bodyType = this.bodyType;
        bd.freezeRotation = this.freezeRotation;
        bd.gravityScale = this.gravityScale;

        bd.drag = 0;
        bd.angularDrag = 0;

        bd.useAutoMass = false;
        bd.mass = this.mass;

        return bd;
    }

    /// <summary>
    /// Adds a polygon collider to go with path 0 from the shape, sets isTrigger from
    /// sensor(userData), and registers it in colliderTable. With append set, it is also recorded in
    /// appendcolliderTable.
    /// </summary>
    public virtual PolygonCollider2D createFixture(PolygonCollider2DShape shape, string userData, GameObject go, bool append = false)
    {
        var collider = go.AddComponent<PolygonCollider2D>();
        collider.isTrigger = sensor(userData);
        collider.SetPath(0, shape.points);
        collider.offset = shape.offset;
        colliderTable[collider] = userData;

        if (append)
        {
            appendcolliderTable.Add(collider);
        }
        return collider;
    }

    /// <summary>
    /// Convenience overload: the collider goes on this unit's own gameObject and is not appended.
    /// </summary>
    public virtual PolygonCollider2D createFixture(PolygonCollider2DShape shape, string userData = null)
    {
        return createFixture(shape, userData, gameObject);
    }

    public virtual CircleCollider2D createFixture(CircleCollider2DShape shape, string userData, GameObject go, bool append = false)
    {
        var collider = go.AddComponent<CircleCollider2D>();
        collider.isTrigger = sensor(userData);
        collider.radius = shape.radius;
        collider.offset = shape.offset;
        colliderTable[collider] = userData;

        if (append)
        {
            appendcolliderTable.Add(collider);
        }

        return collider;
    }

    public virtual CircleCollider2D createFixture(CircleCollider2DShape shape, string userData = null)
    {
        return createFixture(shape, userData, gameObject);
    }

    /// <summary>
    /// Only removes the collider from the tracking tables; the component itself is not destroyed
    /// here.
    /// </summary>
    public virtual void deleteFixture(Collider2D collider)
    {
        if (colliderTable.ContainsKey(collider))
        {
            colliderTable.Remove(collider);
        }
        
        int index = appendcolliderTable.IndexOf(collider);
        if(!IntConvert.isNotFound(index))
        {
            appendcolliderTable.RemoveAt(index);
        }
    }
    
    public virtual void fixAngle(float radian)
    {
        fixAngle(radian, this.node);
    }

    /// <summary>
    /// Applies a heading to node by mode. oneway sets rotation to fixRotation plus the converted
    /// angle. horizontalFlip only mirrors scaleX toward the heading. twoway mirrors scaleX as well
    /// and also tilts the node; any other mode leaves node untouched.
    /// </summary>
    public void fixAngle(float radian, GComponent node)
    {
        if (_fixAngleType == FixAngleType.oneway)
        {
            node.rotation = this.fixRotation + FloatConvert.toAngle(radian);
        }
        else if (_fixAngleType == FixAngleType.twoway)
        {
            // dx is -1 when the heading points toward negative x; for example radian π gives -1,
            // while radian 0 gives 1.
            float dx = 1;
            if (Mathf.Cos(radian) < 0)
            {
                dx = -1;
            }
            updateScaleX(dx, node);

            Vector3 center = bodyCenter;
            float angle = radian;
            Vector3 baseTo = new Vector3(center.x + Mathf.Cos(angle),            center.y + Mathf.Sin(angle),         center.z);
            // Measures the heading point, one unit from bodyCenter along radian, relative to the
            // FC.PI_2 direction.
            float radian1 = Vector3Convert.radian(center, Mathf.Cos(FC.PI_2), Mathf.Sin(FC.PI_2), baseTo);

            float scaleX = node.scaleX;
            // scaleX/|scaleX| is ±1, so a node mirrored by updateScaleX above gets the tilt with
            // the opposite sign.
            float angle1 = (90 - FloatConvert.toAngle(radian1)) * scaleX / Mathf.Abs(scaleX);
            node.rotation = fixRotation + angle1;
        }
        else if(_fixAngleType == FixAngleType.horizontalFlip)
        {
            float dx = 1;
            if (Mathf.Cos(radian) < 0)
            {
                dx = -1;
            }
            updateScaleX(dx, node);
        }
    }

    public void fixAngleByLinearVelocity()
    {
        // The heading comes from the stored logical velocity, not from the Rigidbody2D.
        var rad = Vector3Convert.radian(getBodyVelocity());
        fixAngle(rad);
    }

    public virtual void arriveTarget(Skill skill)
    {
    }

    public virtual void arriveTarget()
    {
    }

    /// <summary>
    /// Looks up the handler once per name and caches the result, including null when no method is
    /// found; names without a handler are then skipped silently.
    /// </summary>
    public void invokeContact(string func, Contact2D contact)
    {
        System.Action<Contact2D> delegater = null;
        if (_contactDelegates.TryGetValue(func, out delegater))
        {
        }
        else
        {
            MethodInfo info = DataUtils.getMethod(this, func, true);
            if (info != null)
            {
                delegater = Delegate.CreateDelegate(typeof(System.Action<Contact2D>), this, info) as System.Action<Contact2D>;
            }
            _contactDelegates[func] = delegater;
        }

        if (delegater == null)
            return;
        delegater(contact);
    }

    /// <summary>
    /// Only zero or one argument is supported; any longer array returns false without a lookup. It
    /// returns true only when a delegate was found and called.
    /// </summary>
    public bool invokeMethod(string func, object[] ps = null)
    {
        bool didInvoke = false;
        if (ps == null || ps.Length == 0)
        {
            System.Action delegater = getDelegate0(func, ps);
            if (delegater != null)
            {
                delegater();
                didInvoke = true;
            }
        }
        else if (ps.Length == 1)
        {
            System.Action<object> delegater = getDelegate1(func, ps);
            if (delegater != null)
            {
                delegater(ps[0]);
                didInvoke = true;
            }
        }
        return didInvoke;
    }

    private System.Action getDelegate0(string func, object[] ps)
    {
        return getDelegate<System.Action>(func, ps, _delegates0);
    }

    private System.Action<object> getDelegate1(string func, object[] ps)
    {
        return getDelegate<System.Action<object>>(func, ps, _delegates1);
    }

    /// <summary>
    /// The cache is keyed by name only, so the delegate resolved on the first call is reused even
    /// if a later ps differs.
    /// </summary>
    private T getDelegate<T>(string func, object[] ps, Dictionary<string, T> delegates) where T : class
    {
        T result = null;
        if (delegates.TryGetValue(func, out result))
        {
        }
        else
        {
            MethodInfo info = DataUtils.getMethod(this, func, ps);
            if (info != null)
            {
                result = Delegate.CreateDelegate(typeof(T), this, info) as T;
            }
            delegates[func] = result;
        }
        return result;
    }

    protected virtual void updateTimeScale(float ts)
    {
        if(sa != null)
        {
            sa.timeScale = ts;
        }
    }

    /// <summary>
    /// Builds colliders from GGraph children whose names contain "polygon" or "circle", using half
    /// their size. For example, a polygon child at (10,20) of size 40×30 gives w 20, h 15 and
    /// offset (10,-20), because OffsetRateY flips y. Its rotation is negated and converted to
    /// radians.
    /// </summary>
    public void createFixtureByNode()
    {
        if (node == null)
        {
            return; 
        }

        foreach (var subNode in node.GetChildren())
        {
            var textobj = subNode as GGraph;
            if (textobj != null)
            {
                if (textobj.name.Contains("polygon"))
                {
                    var w = textobj.size.x * 0.5f;
                    var h = textobj.size.y * 0.5f;
                    Vector2 center = textobj.xy;
                    Vector2 offSet = new Vector2(center.x * BodyUnitFixture.OffsetRateX, center.y * BodyUnitFixture.OffsetRateY);
                    PolygonCollider2DShape shape = new PolygonCollider2DShape(w, h, offSet, FloatConvert.toRadian(textobj.rotation) * -1);
                    createFixture(shape);
                }
                else if (textobj.name.Contains("circle"))
                {
                    var w = textobj.size.x * 0.5f;
                    Vector2 center = textobj.xy;
                    Vector2 offSet = new Vector2(center.x * BodyUnitFixture.OffsetRateX, center.y * BodyUnitFixture.OffsetRateY);
                    CircleCollider2DShape shape = new CircleCollider2DShape(w, offSet);
                    createFixture(shape);
                }
            }
        }
    }
    #endregion

    #region Function Config
    public virtual Vector2 getBodyVelocity()
    {
        // Returns the logical velocity field; subclasses may override it to read the body instead.
        return velocity;
    }

    public virtual void setBodyPosition(Vector3 position)
    {
        bodyCenter = position;
    }

    public virtual void resetBodyPosition(Vector3 position)
    {
        setBodyPosition(position);
    }

    public virtual void resetRadian(float radian)
    {
    }

    // Force Macros
    private void setBodyVelocity(Vector2 vel)
    {
        velocity = vel;
    }

    private void setBodyVelocity(float x, float y)
    {
        velocity = new Vector2(x, y);
    }

    public virtual void updateLinearVelocity(Vector2 speed, bool fixAngle = true)
    {
        setBodyVelocity(speed);
        if (fixAngle)
        {
            fixAngleByLinearVelocity();
        }
    }

    public virtual void updateLinearVelocity(float speed, float radian, bool fixAngle = true)
    {
        // For example, speed 5 with radian 0 gives (5,0), and speed 5 with radian π gives roughly
        // (-5,0).
        float x = Mathf.Cos(radian) * speed;
        float y = Mathf.Sin(radian) * speed;
        setBodyVelocity(x, y);

        if(fixAngle)
        {
            fixAngleByLinearVelocity();
        }
    }

    public virtual void updateLinearVelocity(float speed, Vector2 targetVec, bool fixAngle = true)
    {
        // The direction is measured from bodyCenter toward targetVec, so the speed is aimed at the
        // target.
        var radian = Vector2Convert.radian(bodyCenter, targetVec);
        float x = Mathf.Cos(radian) * speed;
        float y = Mathf.Sin(radian) * speed;
        setBodyVelocity(x, y);

        if (fixAngle)
        {
            fixAngleByLinearVelocity();
        }
    }

    public virtual void removeLinearVelocity()
    {
        // Passes false so clearing the velocity leaves the current facing unchanged.
        updateLinearVelocity(Vector2.zero, false);
    }

    /// <summary>
    /// With deleteAll false, colliders in appendcolliderTable are not destroyed and stay in that
    /// list, but colliderTable is still cleared for all of them.
    /// </summary>
    public virtual void destroyAllFixtures(bool deleteAll = true)
    {
        foreach (var kv in colliderTable)
        {
            Collider2D collider = kv.Key;
            bool immediate = true;
            if(!deleteAll)
            {
                immediate = !appendcolliderTable.Contains(collider);
            }
            if (immediate)
            {
                UnityEngine.Object.DestroyImmediate(collider);
            }
        }

        colliderTable.Clear();
        if (deleteAll)
        {
            appendcolliderTable.Clear();
        }
    }

    /// <summary>
    /// Destroys every collider in colliderTable, then the appended ones that were not in that
    /// table, so no component is destroyed twice. Both tables are then emptied.
    /// </summary>
    public virtual void forceDestroyAllFixtures()
    {
        foreach (var kv in colliderTable)
        {
            Collider2D collider = kv.Key;
            UnityEngine.Object.DestroyImmediate(collider);
        }
        foreach (var collider in appendcolliderTable.ToArray)
        {
            if (!colliderTable.ContainsKey(collider))
            {
                UnityEngine.Object.DestroyImmediate(collider);
            }
        }
        colliderTable.Clear();
        appendcolliderTable.Clear();
    }
    
    public void updateFixturesSensor(bool sensor, List<string> keys = null)
    {   
        foreach (var kv in colliderTable)
        {
            var collider = kv.Key;
            var userData = kv.Value;
            // A null keys list changes every collider, otherwise only those whose userData is
            // listed.
            if(keys != null && !keys.Contains(userData))
            {
                continue;
            }
            collider.isTrigger = sensor;
        }
    }

    public virtual void updateAngularVelocity(float speed)
    {
        // The speed is passed through FloatConvert.toAngle before it reaches the angularVelocity
        // setter, which also toggles freezeRotation.
        this.angularVelocity = FloatConvert.toAngle(speed);
    }

    public virtual void removeAngularVelocity()
    {
        updateAngularVelocity(0);
    }

    public virtual void updateScaleX(float scaleRate)
    {
        updateScaleX(scaleRate, node);
    }

    /// <summary>
    /// Keeps the scale's magnitude and takes its sign from scaleRate; for example, scaleX -2 with
    /// rate 1 becomes 2 and with rate -1 becomes -2. A rate of 0.5 would halve the magnitude.
    /// </summary>
    public virtual void updateScaleX(float scaleRate, GComponent node)
    {
        float scale = node.scaleX;
        scale = scaleRate * Mathf.Abs(scale);
        node.scaleX = scale;
    }

    public virtual void updateScaleY(float scaleRate)
    {
        float scale = node.scaleY;
        scale = scaleRate * Mathf.Abs(scale);
        node.scaleY = scale;
    }

    public virtual void updateScaleXByLinearVelocity()
    {
        updateScaleXByLinearVelocity(Mathf.Epsilon);
    }

    /// <summary>
    /// Flips only when |vel.x| exceeds rate; for example, vel.x -3 gives updateScaleX(-1). The
    /// default Mathf.Epsilon threshold keeps a zero velocity from changing the facing.
    /// </summary>
    public virtual void updateScaleXByLinearVelocity(float rate)
    {
        var vel = this.velocity;
        var velocityX = Mathf.Abs(vel.x);
        if (velocityX > rate)
        {
            updateScaleX(vel.x / velocityX);
        }
    }
    #endregion

    public virtual void updateScaleByScale(float scale)
    { }

    /// <summary>
    /// These accessors go through mainNode, which getUnit sets and deleteNow clears.
    /// </summary>
    public NotificationCenter noticeCenter
    {
        get
        {
            return mainNode.noticeCenter;
        }
    }

    public EducationData mainData
    {
        get
        {
            return mainNode.mainData;
        }
    }

    public UnitManager unitMgr
    {
        get
        {
            return mainNode.unitMgr;
        }
    }

    public virtual string hurtAnime
    {
        get { return "hurt"; }
    }

    public virtual float attack
    {
        get { return 0; }
    }
    public virtual void hurt(float count, Unit sourceUnit = null, UnitHurtParameters parameters = null)
    {
        // The damage is passed to the skill manager first and then to the current state when a
        // state machine exists.
        skillManager.hurt(count);

        if (needStateMachine)
        {
            stateMachine.currentState.hurt(count);
        }
    }

    public virtual void cure(float count)
    {
        skillManager.cure(count);

        if (needStateMachine)
        {
            stateMachine.currentState.cure(count);
        }
    }

    #region UnitObject
    /// <summary>
    /// Unit objects are started in popExtraParts, updated in enableUpdate and stopped in
    /// pushExtraParts, in list order.
    /// </summary>
    public ExtendList<UnitObject> _unitObjects;
    private bool _sortGroupDirty;
    private float _timeScaleRate;
    private float _timeScale;

    private void prepareUnitObject()
    {
        _unitObjects = new ExtendList<UnitObject>();
    }

    private void startUnitObject()
    {
        foreach (var uo in _unitObjects.ToArray)
        {
            uo.start();
        }
    }

    private void updateUnitObject(float dt)
    {
        foreach (var uo in _unitObjects.ToArray)
        {
            uo.update(dt);
        }
    }

    private void stopUnitObject()
    {
        foreach (var uo in _unitObjects.ToArray)
        {
            uo.stop();
        }
    }

    /// <summary>
    /// Binds the new object to this unit and registers it. Objects created after a pop are updated
    /// at once, but their start runs only on the next pop.
    /// </summary>
    protected T createUnitObject<T>() where T : UnitObject, new()
    {
        T uo = new T();
        uo.unit = this;
        _unitObjects.Add(uo);
        return uo;
    }
    #endregion

    #region skillAction
    public void triggerSkillInterval(string t, string tag, bool needReset, Dictionary<string, object> parameters, bool needRemove = false)
    {
        // Forwards the arguments with an extra fixed 0 inserted before needRemove.
        skillManager.triggerSkillInterval(t, tag, needReset, parameters, 0, needRemove);
    }

    public void removeSkillByTag(string tag)
    {
        skillManager.removeSkillByTag(tag);
    }

    public void removeSkillsByTags(HashSet<string> tags)
    {
        skillManager.removeSkillsByTags(tags);
    }

    public void removeSkillByPrefix(string tag)
    {
        skillManager.removeSkillByPrefix(tag);
    }
    #endregion

    #region SortGroup
    public virtual bool needSortGroup { get { return false; } }
    public virtual GameObject sortGroupGameObject { get { return null; } }
    public SortingGroup sortGroup { get; private set; }
    public virtual int sortGroupSortOrder { get { return 0; } }
    public void startSortGroup()
    {
        if(!needSortGroup)
        {
            return;
        }

        var go = sortGroupGameObject;
        // The SortingGroup is added on every pop and destroyed on every push, using FairyGUI's
        // NGraphics.sortingLayer. Its order is set now and again on the next update.
        var sg = go.AddComponent<SortingGroup>();
        sg.sortingLayerName = NGraphics.sortingLayer;
        sg.sortingOrder = sortGroupSortOrder;

        sortGroup = sg;
        _sortGroupDirty = true;
    }

    private void updateSortGroup(float dt)
    {
        if(_sortGroupDirty)
        {
            _sortGroupDirty= false;
            sortGroup.sortingOrder = sortGroupSortOrder;
        }
    }

    public void stopSortGroup()
    {
        if (!needSortGroup)
        {
            return;
        }
        // Only runs when needSortGroup is true, mirroring startSortGroup.
        UnityEngine.Object.DestroyImmediate(sortGroup);
        sortGroup = null;
    }
    #endregion

    #region Stack
    public virtual bool supportStack { get { return false; } }
    /// <summary>
    /// Each group has its own UnitStackObject in unitMgr.unitStacks.
    /// </summary>
    public virtual UnitStackObject stackObject { get { return unitMgr.unitStacks[group]; } }
    public bool enterStack { get; private set; }
    
    /// <summary>
    /// count is raised once per pop; enterStack prevents counting the same unit twice.
    /// </summary>
    protected void popStack()
    {
        if(!supportStack)
        {
            return;
        }
        if(enterStack)
        {
            return;
        }
        stackObject.count++;
        enterStack = true;
    }

    /// <summary>
    /// A normal push moves the unit from count into stack. For example, count 3 becomes 2 and the
    /// stack gains this unit. On dispose, the unit is removed from stack if present, otherwise
    /// count is decreased.
    /// </summary>
    protected void pushStack(bool dispose)
    {
        if (!supportStack)
        {
            return;
        }
        if (!enterStack)
        {
            return;
        }
        var uso = stackObject;
        if(dispose)
        {
            if(uso.stack.Contains(this))
            {
                uso.stack.Remove(this);
            }else
            {
                uso.count--;
            }
        } else
        {
            uso.stack.Add(this);
            uso.count--;
        }
        enterStack = false;
    }
    #endregion

    /// <summary>
    /// The effective Spine time scale is timeScale × timeScaleRate; for example 1 × 0.5 gives
    /// sa.timeScale 0.5.
    /// </summary>
    public float timeScaleRate 
    { 
        get { return _timeScaleRate; }
        set 
        { 
            _timeScaleRate = value; 
            updateTimeScale(_timeScale * _timeScaleRate);
        } 
    }

    protected float timeScale { 
        get { return _timeScale; }
        set 
        {
            _timeScale = value;
            updateTimeScale(_timeScale * _timeScaleRate);
        }
    }

    /// <summary>
    /// Clicks reach only the current state, and only when a state machine exists.
    /// </summary>
    public virtual void click()
    {
        if(needStateMachine)
        {
            stateMachine.currentState.click();
        }
    }

    /// <summary>
    /// Hook for subclasses to use a different hit area; by default it is the same as checkInArea.
    /// </summary>
    public virtual bool checkInCheckArea(Vector2 p)
    {
        return checkInArea(p);
    }

    public virtual bool checkInArea(Vector2 p)
    {
        // The rectangle takes its size from size, which reads node directly, so a node must exist.
        Rect rect = new Rect();
        var s = size;
        rect.center = this.bodyCenter - s * 0.5f;
        rect.size = s;
        return rect.Contains(p);
    }
}

/// <summary>
/// Multipliers from node-space child positions to collider offsets; Y is -1 because the two spaces
/// have opposite y directions.
/// </summary>
public class BodyUnitFixture
{
    public const float OffsetRateX = 1;
    public const float OffsetRateY = -1;
}

public class UnitHurtParameters
{
    public Vector2 direction;
    public int sourceUnitGroup;
}

/// <summary>
/// Per-use data reset by popExtraParts on every pop.
/// </summary>
public class UnitOtherData
{
    public int chaseStatus;
    public int counterCount;

    public void reset()
    {
        // IC.NotFound is the reset value for chaseStatus, and counterCount restarts at 0.
        chaseStatus = IC.NotFound;
        counterCount = 0;
    }    
}
