/*
 * MonoBehaviour that forwards Unity's 2D trigger and collision callbacks to its unit. Each
 * callback first checks that a unit is assigned and enabled; otherwise the event is dropped, and a
 * missing unit is also logged. Contact2D relies on this component to find the unit behind a
 * collider.
 */
using UnityEngine;

public class UnitNode : MonoBehaviour
{
    public static string className = "UnitNode";
    public Unit unit;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!checkCanContact())
        {
            return;
        }
        unit.OnTriggerEnter2D(other);
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (!checkCanContact())
        {
            return;
        }
        unit.OnTriggerStay2D(other);
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (!checkCanContact())
        {
            return;
        }
        unit.OnTriggerExit2D(other);
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (!checkCanContact())
        {
            return;
        }
        unit.OnCollisionEnter2D(coll);
    }

    void OnCollisionStay2D(Collision2D coll)
    {
        if (!checkCanContact())
        {
            return;
        }
        unit.OnCollisionStay2D(coll);
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        if (!checkCanContact())
        {
            return;
        }
        unit.OnCollisionExit2D(coll);
    }

    bool checkCanContact()
    {
        if (unit == null)
        {
            // The same message is logged whichever callback found the unit missing.
            Debug.LogError("OnCollisionExit2D.this.unit == null");
            return false;
        }
        // Disabled units receive no contact events.
        return unit.enable;
    }
}
