using UnityEngine;

namespace GameLib.NotificationCenter
{
	/// <summary>
	/// Handlers get a single message argument, so any payload has to travel inside it.
	/// </summary>
	public delegate void NotificationDelegate(NotificationMessage msg);
}
