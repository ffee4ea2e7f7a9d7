/*
 * Implementers return a Type from GetRegisteredComponentBaseClassType.
 */
using UnityEngine;
using System;

namespace ClockStone
{
	public interface IRegisteredComponent
	{
		Type GetRegisteredComponentBaseClassType();
	}
}
