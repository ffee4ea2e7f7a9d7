/*
 * Declares one read-only bool, isSingletonObject, for implementers to supply.
 */
using UnityEngine;

namespace ClockStone
{
	public interface ISingletonMonoBehaviour
	{
		bool isSingletonObject {get;}

	}
}
