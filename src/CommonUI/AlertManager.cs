/*
 * Declares two parameterless void delegate types, one for OK and one for cancel.
 */
using UnityEngine;
using FairyGUI;

namespace CommonUI
{
    public delegate void AlertWindowOkEvent();

    public delegate void AlertWindowCancelEvent();
}
