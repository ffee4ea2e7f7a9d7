/*
 * Keeps a polygon collider on the unit that matches one Spine slot's region attachment. The
 * attachment's four corners are converted into the unit's local space and written as the collider
 * path, and their average is stored as centerX/centerY. updateFixture acts at most once per 0.05
 * seconds. In continuous mode it moves the existing collider or creates one, and otherwise it
 * recreates the collider each time. A slot without a region attachment drops the collider. The
 * vertex buffers come from a DataUtils pool in the constructor and are returned in stop.
 */
using System;
using UnityEngine;

public class SkeletonPartFixture
{
    private PolygonCollider2D collider = null;
    /// <summary>
    /// Guards create and delete so that each runs only once per collider.
    /// </summary>
    public bool colliderExist = false;
    public float centerY { get; private set; }
    public float centerX { get; private set; }

    public Spine.Slot slot = null;
    public UnitNode unitNode = null;
    public Spine.Unity.SkeletonAnimation sa = null;
    public Unit unit = null;
    public string name = "";
    public string bodyUserData = "";
    /// <summary>
    /// When it is non-null, it replaces bodyUserData for colliders created later. An existing
    /// continuous collider keeps the data it was created with.
    /// </summary>
    public string forceBodyUserData = null;
    /// <summary>
    /// True means one collider is kept and its points are moved. False means it is deleted and
    /// recreated on every tick.
    /// </summary>
    public bool continuous = true;
    private float _currentDelay = 0f;
    private float _delay = 0f;
    private float[] _verts = null;
    private Vector2[] _vectors = null;

    public SkeletonPartFixture()
    {
        this.collider = null;
        this.colliderExist = false;
        // The timer starts full, so the first updateFixture after construction acts at once.
        this._delay = 0.05f;
        this._currentDelay = this._delay;
        this._verts = SingletonData<DataUtils>.Instance.popSkeletonVerts();
        this._vectors = SingletonData<DataUtils>.Instance.popSkeletonVertors();
    }

    public void createFixture(string userData)
    {
        if(this.colliderExist)
        {
            return;
        }

        var shape = new PolygonCollider2DShape();
        // The collider is made by the unit, so unit must be set before this call.
        this.collider = this.unit.createFixture(shape, userData);
        this.colliderExist = true;

        this.updateFixtureTransform();
    }

    public void updateFixtureTransform()
    {
        this.setColliderPointsLocal(this.collider);
    }

    public void updateFixture(float dt)
    {
        // Also triggers for attachments of other kinds, not only for empty slots.
        if ((this.slot.Attachment == null) || (this.slot.Attachment is Spine.RegionAttachment == false))
        {
            this.deleteFixture();
            return;
        }

        this._currentDelay += dt;
        if (this._currentDelay < this._delay)
        {
            return;
        }
        // The timer resets only on ticks that do work.
        this._currentDelay = 0f;

        var userData = this.bodyUserData;
        if(this.forceBodyUserData != null)
        {
            userData = this.forceBodyUserData;
        }

        if (this.continuous)
        {
            if (this.colliderExist)
            {
                this.updateFixtureTransform();
                return;
            }

            this.createFixture(userData);
            return;
        }

        this.deleteFixture();
        this.createFixture(userData);
    }

    public void deleteFixture()
    {
        if(this.colliderExist == false)
        {
            return;
        }

        if(this.unit != null)
        {
            this.unit.deleteFixture(this.collider);
        }

        GameObject.Destroy(this.collider);
        this.collider = null;
        this.colliderExist = false;
    }

    /// <summary>
    /// Returns "body" when the name equals baseName, and "attackBody" when it equals "atkbox" and
    /// contains baseName. Anything else returns null. With baseName "box": "box" gives body,
    /// "atkbox" gives attackBody, and "box2" gives null.
    /// </summary>
    public static string getBodyUserData(string baseName, string checkName)
    {
        if (checkName.Contains(baseName) == false)
        {
            return null;
        }

        if (StringConvert.equals(checkName, baseName))
        {
            return "body";
        }

        string atk = "atkbox";
        if (StringConvert.equals(checkName, atk))
        {
            return "attackBody";
        }

        return null;
    }

    private string getBodyUserData()
    {
        return SkeletonPartFixture.getBodyUserData(this.name, this.slot.Attachment.Name);
    }

    private void setColliderPointsLocal(PolygonCollider2D collider)
    {
        // A region attachment has four corners, stored as x,y pairs in verts.
        int len = 4;
        var vectors = this._vectors;
        var verts = this._verts;
        float x = 0f, y = 0f;

        var cacheSkel = this.sa;
        var cacheUnit = this.unit;
        (this.slot.Attachment as Spine.RegionAttachment).ComputeWorldVertices(this.slot.Bone, verts, 0, 2);

        for (int i = 0; i < len; ++i)
        {
            var worldVect = cacheSkel.transform.TransformPoint(verts[i * 2], verts[i * 2 + 1], 0);
            var unitVect = cacheUnit.gameObject.transform.InverseTransformPoint(worldVect);
            vectors[i] = new Vector2(unitVect.x, unitVect.y);

            x += unitVect.x;
            y += unitVect.y;
        }

        collider.SetPath(0, vectors);
        // The centre is the plain average of the corners. For example, corners (0,0), (2,0), (2,4)
        // and (0,4) give (1,2).
        this.centerX = x / len;
        this.centerY = y / len;
    }

    public void stop()
    {
        this.deleteFixture();
        this.unit = null;
        this.unitNode = null;
        this.sa = null;
        this.slot = null;

        // The buffers go back to the pool, so this fixture must not be updated after stop.
        SingletonData<DataUtils>.Instance.pushSkeletonVerts(this._verts, true);
        this._verts = null;
        SingletonData<DataUtils>.Instance.pushSkeletonVertors(this._vectors, true);
        this._vectors = null;
    }
}
