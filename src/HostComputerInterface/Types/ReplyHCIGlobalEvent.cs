/*
 * Exposes OnReply and raises it with any HCIEventArgs whenever SendReply is called.
 */
using System;
using System.Runtime.CompilerServices;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIGlobalEvent
	{
		public event ReplyGlobalHandler OnReply = null;
		public void SendReply(HCIEventArgs e)
		{
			raise_OnReply(this,e);
		}

		/// <summary>
		/// Locks this instance during the raise and skips it when no handler is attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnReply(object sender, HCIEventArgs e)
		{
			if (OnReply != null)
			{
				OnReply(sender, e);
			}
		}
	}
}
