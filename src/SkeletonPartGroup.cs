/*
 * Manages the fixtures for the matching slots of one SkeletonAnimation and the combined centre of
 * their colliders. Assigning status drives a small state machine. Prepare stores prepareTime as
 * the wait, builds fixtures for region-attachment slots accepted by
 * SkeletonPartFixture.getBodyUserData, and moves on to Stay if any exist. Stay re-checks every 0.1
 * seconds. Over deletes the fixtures. update advances the wait, updates each fixture and
 * recomputes the centre. The fixture list is pooled and is returned in stop.
 */
using UnityEngine;

public class SkeletonPartGroup
{
    private UnitNode _unitNode = null;
    
    // 基础组件部分
    public Spine.Unity.SkeletonAnimation sa = null;
    public Unit unit = null;
    public string name = "";
    public bool continuous = true;
    public string forceBodyUserData = null;
    private ExtendList<SkeletonPartFixture> _parts = null;
    private float _currentDelay = 0f;
    private float _delay = 0f;
    public float prepareTime = 0f;
    private SkeletonPartGroupStatus _status = SkeletonPartGroupStatus.None;
    private Vector3 _center = Vector3.zero;     // 本层整体的几何中心。不要暴露出去，实例对象那边直接拿取就行了

    /// <summary>
    /// Pushes the new value to every existing fixture. Fixtures created later copy it when they are
    /// built.
    /// </summary>
    public UnitNode unitNode { 
        get
        {
            return this._unitNode;
        }
        set
        {
            this._unitNode = value;

            foreach(var fixture in _parts.ToArray)
            {
                fixture.unitNode = this.unitNode;
            }
        }
    }
    /// <summary>
    /// Every assignment resets the wait timer, even to the same status. update relies on this to
    /// restart a wait.
    /// </summary>
    public SkeletonPartGroupStatus status
    {
        get
        {
            return this._status;
        }
        set
        {
            this._status = value;
            this._currentDelay = 0f;

            if(this._status == SkeletonPartGroupStatus.Prepare)
            {
                this._delay = this.prepareTime;
                // createParts does nothing when fixtures already exist. When no slot matches, the
                // group stays in Prepare and retries after prepareTime.
                createParts();
                
                if (this._parts.Count == 0)
                {
                    return;
                }

                // This nested assignment sets the 0.1-second Stay wait.
                this.status = SkeletonPartGroupStatus.Stay;
                return;
            }

            if(this._status == SkeletonPartGroupStatus.Stay)
            {
                this._delay = 0.1f;
                return;
            }

            if(this._status == SkeletonPartGroupStatus.Over)
            {
                this.deleteParts();
                return;
            }
        }
    }
    
    public SkeletonPartGroup()
    {
        this._parts = SingletonData<DataUtils>.Instance.popSaPartFixture();
        this.forceBodyUserData = null;
    }

    /// <summary>
    /// Requires sa. Slots are matched by their slot data name, not by their attachment name.
    /// </summary>
    private void createParts()
    {
        if ((this.sa == null) || (this._parts.Count > 0))
        {
            return;
        }

        foreach (var slot in this.sa.skeleton.DrawOrder)
        {
            if ((slot.Attachment != null) && (slot.Attachment is Spine.RegionAttachment))
            {
                var val = SkeletonPartFixture.getBodyUserData(this.name, slot.Data.Name);
                if (val != null)
                {
                    var fixture = new SkeletonPartFixture();
                    fixture.continuous = this.continuous;
                    fixture.name = this.name;
                    fixture.unit = this.unit;
                    fixture.unitNode = this.unitNode;
                    fixture.slot = slot;
                    fixture.sa = this.sa;
                    fixture.bodyUserData = val;
                    fixture.forceBodyUserData = this.forceBodyUserData;
                    this._parts.Add(fixture);
                }
            }
        }
    }

    public void update(float dt)
    {
        // When the Prepare wait ends, Prepare is assigned again, which builds fixtures if there
        // are none.
        if(this._status == SkeletonPartGroupStatus.Prepare)
        {
            this._currentDelay += dt;

            if(this._currentDelay >= this._delay)
            {
                this.status = SkeletonPartGroupStatus.Prepare;
            }
        }
        else if(this._status == SkeletonPartGroupStatus.Stay)
        {
            this._currentDelay += dt;

            // Every 0.1 seconds: if no fixture holds a collider, the fixtures are dropped and the
            // group returns to Prepare. Otherwise the Stay timer restarts.
            if(this._currentDelay >= this._delay)
            {
                var ret = true;
                foreach(var fixture in _parts.ToArray)
                {
                    if(fixture.colliderExist)
                    {
                        ret = false;
                        break;
                    }
                }

                if(ret)
                {
                    this.deleteParts();
                    this.status = SkeletonPartGroupStatus.Prepare;
                }
                else
                {
                    this.status = SkeletonPartGroupStatus.Stay;
                }
            }
        }

        // Fixtures update every frame in every status, including ones built earlier in this same
        // call.
        foreach(var fixture in _parts.ToArray)
        {
            fixture.updateFixture(dt);
        }

        updateCenter();
    }

    private void deleteParts()
    {
        foreach (var fixture in _parts.ToArray)
        {
            fixture.stop();
        }

        this._parts.Clear();
    }

    /// <summary>
    /// 更新用户body标识
    /// </summary>
    /// <param name="userData"></param>
    public void updateUserBody(string userData)
    {
        // Sets the override on the current fixtures and on the group, so fixtures built later
        // inherit it. A collider that already exists keeps its data until it is recreated.
        foreach (var val in _parts.ToArray)
        {
            val.forceBodyUserData = userData;
        }

        this.forceBodyUserData = userData;
    }

    public Vector3 getCenter()
    {
        return this._center;
    }

    /// <summary>
    /// The centre is the mean of the collider centres (in unit-local space) offset by
    /// unit.bodyCenter, or bodyCenter alone when there are no colliders. For example, bodyCenter
    /// (10,0) with centres (1,2) and (3,4) gives (12,3).
    /// </summary>
    private void updateCenter()
    {
        int no = 0;
        float x = 0f;
        float y = 0f;
        foreach (var fixture in _parts.ToArray)
        {
            if(fixture.colliderExist == false)
            {
                continue;
            }

            no += 1;
            x += fixture.centerX;
            y += fixture.centerY;
        }

        Vector2 xy = this.unit.bodyCenter;

        this._center = (Vector3)((no == 0) ? xy : new Vector2(xy.x + x / no, xy.y + y / no));
    }

    /// <summary>
    /// Over deletes the fixtures first, and then the list returns to the pool. The group is not
    /// usable afterwards.
    /// </summary>
    public void stop()
    {
        this.status = SkeletonPartGroupStatus.Over;

        this.unit = null;
        this.unitNode = null;
        this.sa = null;

        SingletonData<DataUtils>.Instance.pushSaPartFixture(this._parts, true);
        this._parts = null;
    }
}
