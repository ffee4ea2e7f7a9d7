/*
 * Records one contact between a unit and another collider, built from either a trigger callback or
 * a collision, and reduces the contact points to their average. Both constructors find the other
 * unit through the UnitNode component on the other game object, so that component must be present.
 * They then look up a name for the collider in that unit's collider table.
 */
using UnityEngine;

public class Contact2D
{
    public Unit ownUnit { get; private set; }
    public Unit otherUnit { get; private set; }
    public Collider2D otherCollider { get; private set; }
    public Vector3 contactPoint;
    public string otherColliderName;

    public Contact2D(Unit ownObject, Collider2D other)
    {
        ownUnit = ownObject;
        otherUnit = other.gameObject.GetComponent<UnitNode>().unit;
        otherCollider = other;
        // The array is borrowed from a shared pool and handed back right after use. GetContacts
        // fills it and returns how many entries are valid, so only that many are averaged.
        ContactPoint2D[] contacts = SingletonData<DataUtils>.Instance.popContactPoint2D();
        updateContactPoint(contacts, other.GetContacts(contacts));
        SingletonData<DataUtils>.Instance.pushContactPoint2D(contacts, true);
        updateOtherColliderName();
    }

    public Contact2D(Unit ownObject, Collision2D coll)
    {
        ownUnit = ownObject;
        otherUnit = coll.gameObject.GetComponent<UnitNode>().unit;
        otherCollider = coll.collider;
        ContactPoint2D[] contacts = coll.contacts;
        updateContactPoint(contacts, contacts == null ? 0 : contacts.Length);
        updateOtherColliderName();
    }

    public void setEnabled(bool enabled)
    {
        // Enabling makes the other collider solid by clearing its trigger flag, and disabling
        // turns it back into a trigger.
        otherCollider.isTrigger = !enabled;
    }

    /// <summary>
    /// Averages the first count contact points, so (0,0) and (2,4) give (1,2), and z is always 0. A
    /// null array or a count of 0 gives the zero vector.
    /// </summary>
    void updateContactPoint(ContactPoint2D[] contacts, int count)
    {
        if(contacts == null || count == 0)
        {
            contactPoint = Vector3.zero;
            return;
        }
        float xSum = 0;
        float ySum = 0;
        for(int i = 0; i < count; i++)
        {
            Vector2 point = contacts[i].point;
            xSum += point.x;
            ySum += point.y;
        }
        contactPoint = new Vector3(xSum, ySum) / count;
    }

    void updateOtherColliderName()
    {
        // If the collider is not in the table, TryGetValue leaves the name null.
        otherUnit.colliderTable.TryGetValue(otherCollider, out otherColliderName);
    }
}
