using UnityEngine;
using System.Collections.Generic;

namespace GameLib.NotificationCenter
{
	/// <summary>
	/// Handlers get a single message argument, so any payload has to travel inside it.
	/// </summary>
	public delegate void NotificationDelegate(NotificationMessage msg);

	/// <summary>
	/// Named notifications: handlers register under a name with an owner, and Post calls every
	/// handler of that name, in registration order, with one pooled message.
	/// </summary>
	public class NotificationCenter
	{
		private class Observer
		{
			public object owner;
			public NotificationDelegate handler;
		}

		public static readonly NotificationCenter Default = new NotificationCenter();

		private readonly Dictionary<string, List<Observer>> _observers = new Dictionary<string, List<Observer>>();

		public void Register(string name, object owner, NotificationDelegate handler)
		{
			List<Observer> list;
			if (!_observers.TryGetValue(name, out list))
			{
				list = new List<Observer>();
				_observers[name] = list;
			}
			list.Add(new Observer { owner = owner, handler = handler });
		}

		/// <summary>
		/// Removes the owner's handlers of this name; with a handler given, only that one.
		/// </summary>
		public void RemoveRegister(string name, object owner, NotificationDelegate handler = null)
		{
			List<Observer> list;
			if (_observers.TryGetValue(name, out list))
			{
				list.RemoveAll(o => Equals(o.owner, owner) && (handler == null || o.handler == handler));
			}
		}

		/// <summary>
		/// Removes every handler the owner registered.
		/// </summary>
		public void RemoveRegister(object owner)
		{
			foreach (var list in _observers.Values)
			{
				list.RemoveAll(o => Equals(o.owner, owner));
			}
		}

		/// <summary>
		/// Calls the handlers now; with async, on the next frame.
		/// </summary>
		public void Post(string name, object source = null, object userInfo = null, bool async = false)
		{
			if (async)
			{
				FairyGUI.Timers.inst.Add(0, 1, delegate (object param) { Post(name, source, userInfo, false); });
				return;
			}
			List<Observer> list;
			if (!_observers.TryGetValue(name, out list) || list.Count == 0)
			{
				return;
			}
			// A copy, as handlers may register or remove while the message is delivered.
			Observer[] observers = list.ToArray();
			NotificationMessage msg = NotificationMessage.CreateMessage(name, source, userInfo);
			foreach (var o in observers)
			{
				if (list.Contains(o))
				{
					o.handler(msg);
				}
			}
			msg.Dispose();
		}
	}
}
