/*
 * Base for objects arranged in a parent-child tree, where start, update and stop pass from a node
 * down to its children. start enables the node and then starts any disabled children. update runs
 * the enabled children first and then advances the node's own status object. stop disables the
 * node, resets its status to 0 and then stops its children. addChild gives the child the parent's
 * mainNode and starts it at once if the parent is already running, and removeChild stops it.
 * Subclasses opt into a StatusObject by overriding needStatusObject, which init reads from inside
 * the base constructor.
 */
using System;
using System.Collections.Generic;

public class EducationObject
{
    public bool enabled { get; private set; }
    public StatusObject statusObj = null;
    public EducationUI.EducationNode mainNode = null;

    protected EducationObject parent = null;
    protected ExtendList<EducationObject> children = null;

    /// <summary>
    /// Read once in init. When it is false, statusObj stays null, so the status shortcuts below may
    /// only be used by subclasses that return true.
    /// </summary>
    protected virtual bool needStatusObject { get { return false; } }
    protected Dictionary<int, Action> statusActions { get { return this.statusObj.statusActions; } }
    protected Dictionary<int, Action<float>> updateActions { get { return this.statusObj.updateActions; } }
    protected Dictionary<int, Action> leaveActions { get { return this.statusObj.leaveActions; } }
    protected int baseStatus { get { return this.statusObj.status; } set { this.statusObj.status = value; } }
    public EducationData mainData { get { return this.mainNode.mainData; } }

    /// <summary>
    /// Calls the virtual init, so subclass init overrides run before any subclass constructor body.
    /// </summary>
    public EducationObject()
    {
        this.init();
    }

    protected virtual void init()
    {
        this.enabled = false;
        this.children = new ExtendList<EducationObject>();
        this.parent = null;

        if(this.needStatusObject)
        {
            this.statusObj = new StatusObject();
        }
    }

    /// <summary>
    /// A second call while enabled returns at once. The node is marked enabled before its children
    /// start, so each child starts under a running parent.
    /// </summary>
    public virtual void start()
    {
        if(this.enabled)
        {
            return;
        }

        this.enabled = true;

        foreach (var child in this.children.ToArray)
        {
            if(child.enabled == false)
            {
                child.start();
            }
        }
    }

    /// <summary>
    /// Children update before this node's status object advances by dt.
    /// </summary>
    public virtual void update(float dt)
    {
        if(this.enabled == false)
        {
            return;
        }

        foreach (var child in this.children.ToArray)
        {
            if(child.enabled)
            {
                child.update(dt);
            }
        }

        if (this.needStatusObject)
        {
            this.statusObj.update(dt);
        }
    }

    /// <summary>
    /// The status is reset to 0 before the children are stopped. Subclasses that call base.stop
    /// last therefore still see their own status while they clean up.
    /// </summary>
    public virtual void stop()
    {
        if (this.enabled == false)
        {
            return;
        }

        this.enabled = false;

        if (this.needStatusObject)
        {
            this.statusObj.status = 0;
        }

        foreach (var child in this.children.ToArray)
        {
            if(child.enabled)
            {
                child.stop();
            }
        }
    }

    /// <summary>
    /// Duplicates are ignored. mainNode is copied when the child is added, so the parent's mainNode
    /// must already be set by then.
    /// </summary>
    public void addChild(EducationObject obj)
    {
        if (this.children.Contains(obj))
        {
            return;
        }

        this.children.Add(obj);
        obj.parent = this;
        obj.mainNode = this.mainNode;

        if (this.enabled)
        {
            if(obj.enabled == false)
            {
                obj.start();
            }
        }
    }

    public T addChild<T>() where T : EducationObject, new()
    {
        T val = new T();
        this.addChild(val);
        return val;
    }

    /// <summary>
    /// Only a child that is actually in the list is stopped and detached. Null and unknown objects
    /// are ignored.
    /// </summary>
    public void removeChild(EducationObject obj)
    {
        if(obj == null)
        {
            return;
        }

        if (this.children.Remove(obj))
        {
            obj.stop();
            obj.parent = null;
        }
    }
}
