/*
 * Holds one SkeletonPartGroup per SkeletonAnimation of a unit, so several animations can each
 * carry colliders. name, continuous, prepareTime and unitNode are copied into each group when it
 * is added, and the prepareTime and unitNode setters also push changes to existing groups. update
 * forwards dt to every group unless the body is paused or the unit's node is hidden. getCenter
 * reports the first group's centre. The group list is pooled and is handed back by removeAllGroup.
 */
using FairyGUI;
using UnityEngine;

// 一个unit其实能有好多个SkeletonAnimation，自身其实带一个，取下下来的也带，比如小娃我丢出去的子弹，一样要绑片碎片，这样伤害类的才好做。
public class UnitSkeletonBody
{
    private ExtendList<SkeletonPartGroup> _groups = null;

    private UnitNode _unitNode = null;

    public Unit unit = null;
    /// <summary>
    /// Always the group at index 0, refreshed on every add and remove.
    /// </summary>
    public SkeletonPartGroup _firstGroup = null;
    public string name = "";
    public bool isPause = false;
    public bool continuous = true;

    private float _prepareTime = 0f;

    public UnitNode unitNode
    {
        get
        {
            return this._unitNode;
        }
        set
        {
            this._unitNode = value;

            foreach(var group in _groups.ToArray)
            {
                // A null unitNode makes groups fall back to the unit's own unitNode.
                group.unitNode = this.unitNode ? this.unitNode : this.unit.unitNode;
            }
        }
    }
    // 碎片创建准备时间，该时间不是从创建碎片开始计算，而是从创建碎片准备开始计算
    public float prepareTime
    {
        get
        {
            return _prepareTime;
        }
        set
        {
            this._prepareTime = value;

            foreach (var group in _groups.ToArray)
            {
                group.prepareTime = this._prepareTime;
            }
        }
    }

    public UnitSkeletonBody()
    {
        this._groups = SingletonData<DataUtils>.Instance.popSaPartGroup();
        this.isPause = false;
        this.continuous = true;
        this.name = "box";
        // Goes through the setter, but no groups exist yet at this point.
        this.prepareTime = 0.5f;
    }

    public UnitSkeletonBody(Unit unit) : this()
    {
        this.unit = unit;
    }

    public void addGroup(Spine.Unity.SkeletonAnimation sa)
    {
        if(sa == null)
        {
            return;
        }

        // Each SkeletonAnimation gets at most one group, so adding the same one again does
        // nothing.
        if(IntConvert.isNotFound(this._groups.FindIndex(s =>
        {
            return s.sa == sa;
        })) == false)
        {
            return;
        }

        var val = new SkeletonPartGroup();
        val.unit = this.unit;
        val.unitNode = this.unitNode ? this.unitNode : this.unit.unitNode;
        val.sa = sa;
        val.name = this.name;
        val.continuous = this.continuous;
        // Status is assigned before prepareTime is copied, so this first Prepare records the
        // group's default wait of 0. Later Prepare entries use the copied value.
        val.status = SkeletonPartGroupStatus.Prepare;
        val.prepareTime = this.prepareTime;
        this._groups.Add(val);

        this._firstGroup = this._groups.Count > 0 ? this._groups[0] : null;
    }

    public void removeGroup(Spine.Unity.SkeletonAnimation sa)
    {
        int idx = this._groups.FindIndex(s =>
        {
            return s.sa == sa;
        });

        if(IntConvert.isNotFound(idx))
        {
            return;
        }

        this._groups[idx].stop();
        this._groups.RemoveAt(idx);

        this._firstGroup = this._groups.Count > 0 ? this._groups[0] : null;
    }

    public void update(float dt)
    {
        if(this.isPause)
        {
            return;
        }

        // Nothing runs while the node is hidden, so group timers pause too.
        if(this.unit.node.visible == false)
        {
            return;
        }

        foreach (var group in _groups.ToArray)
        {
            group.update(dt);
        }

        // The centre of mass is reset to zero on every update that gets this far.
        this.unit.centerOfMass = Vector2.zero;
    }

    /// <summary>
    /// Assigning Prepare restarts each wait and builds fixtures for groups that have none.
    /// </summary>
    public void createAllGroupParts()
    {
        foreach (var group in _groups.ToArray)
        {
            group.status = SkeletonPartGroupStatus.Prepare;
        }
    }

    public void deleteAllGroupParts()
    {
        foreach (var group in _groups.ToArray)
        {
            group.status = SkeletonPartGroupStatus.Over;
        }
    }

    /// <summary>
    /// Stops every group and returns the list to the pool. The body cannot be used afterwards.
    /// </summary>
    public void removeAllGroup()
    {
        foreach (var group in _groups.ToArray)
        {
            group.stop();
        }

        this._groups.Clear();
        this._firstGroup = null;
        this.unit = null;
        this.unitNode = null;

        SingletonData<DataUtils>.Instance.pushSaPartGroup(this._groups, true);
        this._groups = null;
    }

    /// <summary>
    /// 更新用户body标识
    /// </summary>
    /// <param name="sa"></param>
    /// <param name="userData"></param>
    public void updateUserBody(Spine.Unity.SkeletonAnimation sa, string userData)
    {
        // Only the first group with this animation changes, and an unknown animation changes
        // nothing.
        foreach (var group in _groups.ToArray)
        {
            if(group.sa == sa)
            {
                group.updateUserBody(userData);
                return;
            }
        }
    }

    /// <summary>
    /// Falls back to unit.bodyCenter while paused or when there are no groups.
    /// </summary>
    public Vector3 getCenter()
    {
        if(this.isPause || (this._groups.Count == 0))
        {
            return this.unit.bodyCenter;
        }

        return this._firstGroup.getCenter();
    }
}
