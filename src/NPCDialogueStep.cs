/*
 * Runs the prepare stage at most once per cycle. The flag is set on the first call and cleared
 * only by StepComplete or StepEnd.
 */
using UnityEngine;
using GameLib.NotificationCenter;
using FairyGUI;
using DG.Tweening;

public class NPCDialogueStep : NPCGuideStep
{
    private bool _doPrepare = false;

    public override void StepPrepare()
    {
        if (!_doPrepare)
        {
            _doPrepare = true;
            // If the step is destroyed here, base.StepPrepare never runs, Status stays at Start,
            // and later calls do nothing.
            if (_isDestroyed)
            {
                return;
            }
            base.StepPrepare();
        }
    }

    public override void StepComplete()
    {
        this._doPrepare = false;
        base.StepComplete();
    }

    public override void StepEnd()
    {
        this._doPrepare = false;
        base.StepEnd();
    }
}
