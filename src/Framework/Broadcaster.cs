using System;
using System.Collections.Generic;

namespace Framework
{
	/// <summary>
	/// Hands each message to every handler registered for it. The tiles broadcast taps and drags; GameMain
	/// registers its handlers when a round starts and clears them when it ends.
	/// </summary>
	public static class Broadcaster
	{
		private static Dictionary<GlobalMsg, EventHandler> m_Receivers = new Dictionary<GlobalMsg, EventHandler>();

		public static void AddReceiver(GlobalMsg msg, EventHandler handler)
		{
			EventHandler handlers;
			m_Receivers.TryGetValue(msg, out handlers);
			m_Receivers[msg] = handlers + handler;
		}

		public static void Broadcast(GlobalMsg msg, object sender, EventArgs e)
		{
			EventHandler handlers;
			if (m_Receivers.TryGetValue(msg, out handlers) && handlers != null)
			{
				handlers(sender, e);
			}
		}

		public static void Clear()
		{
			m_Receivers.Clear();
		}
	}
}
