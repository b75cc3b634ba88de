/*
 * Exposes OnReply and raises it with system card arguments whenever SendSysCardReply is called.
 */
using System;
using System.Runtime.CompilerServices;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCISysCardEvent
	{
		public event ReplySysCardHandler OnReply = null;
		public void SendSysCardReply(ReplyHCISysCardEventArgs e)
		{
			raise_OnReply(this,e);
		}

		/// <summary>
		/// Locks this instance while handlers run, and does nothing when no handler is attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnReply(object sender, ReplyHCISysCardEventArgs e)
		{
			if (OnReply != null)
			{
				OnReply(sender, e);
			}
		}
	}
}
