/*
 * Exposes OnDisconnectReply and raises it with a ReplyHCIEventArgs whenever SendDisconnectReply is
 * called.
 */
using System;
using System.Runtime.CompilerServices;

namespace HostComputerInterface
{

	[Serializable]
	public class ReplyHCIDisconnectionEvent
	{
		public event ReplyDisconnectionHandler OnDisconnectReply = null;
		public void SendDisconnectReply(ReplyHCIEventArgs e)
		{
			raise_OnDisconnectReply(this,e);
		}

		/// <summary>
		/// Locks this instance, so overlapping raises wait for each other; the null check skips the
		/// call when no handler is subscribed.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnDisconnectReply(object sender, ReplyHCIEventArgs e)
		{
			if (OnDisconnectReply != null)
			{
				OnDisconnectReply(sender, e);
			}
		}
	}
}
