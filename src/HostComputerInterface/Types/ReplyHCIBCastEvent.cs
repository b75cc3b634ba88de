/*
 * Exposes the OnReply event and raises it with broadcast arguments whenever SendReply is called.
 */
using System;
using System.Runtime.CompilerServices;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIBCastEvent
	{
		public event ReplyBCastHandler OnReply = null;
		public void SendReply(ReplyHCIBCastEventArgs e)
		{
			raise_OnReply(this,e);
		}

		/// <summary>
		/// Synchronized locks this instance, so concurrent raises run one at a time; the null check
		/// skips the call when no handler is attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnReply(object sender, ReplyHCIBCastEventArgs e)
		{
			if (OnReply != null)
			{
				OnReply(sender, e);
			}
		}
	}
}
