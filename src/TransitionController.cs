/*
 * Defines empty Awake, Start and OnDestroy hooks with no behaviour.
 */
using FairyGUI;
using UnityEngine;

public class TransitionController : MonoBehaviour
{
    private void OnDestroy()
    {
    }

    void Awake()
    {
    }

    void Start()
    {
    }
}
