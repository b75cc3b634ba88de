/*
 * Exposes OnConnectReply and raises it with a ReplyHCIEventArgs whenever SendConnectionReply is
 * called.
 */
using System;
using System.Runtime.CompilerServices;

namespace HostComputerInterface
{

	[Serializable]
	public class ReplyHCIConnectionEvent
	{
		public event ReplyConnectionHandler OnConnectReply = null;
		public void SendConnectionReply(ReplyHCIEventArgs e)
		{
			raise_OnConnectReply(this,e);
		}

		/// <summary>
		/// Locks this instance while handlers run synchronously on the caller's thread; nothing is
		/// raised when no handler is attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnConnectReply(object sender, ReplyHCIEventArgs e)
		{
			if (OnConnectReply != null)
			{
				OnConnectReply(sender, e);
			}
		}
	}
}
