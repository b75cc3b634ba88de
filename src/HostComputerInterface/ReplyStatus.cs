/*
 * SendStatusReply raises OnReplyStatus, giving each handler this object as sender and the caller's
 * status arguments.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyStatusEvent
	{
		public void SendStatusReply(ReplyRCIStatusEventArgs e)
		{
			raise_OnReplyStatus(this, e);
		}

		/// <summary>
		/// Filled and emptied only through the locked accessors below; it stays null while no one
		/// is subscribed.
		/// </summary>
		ReplyStatusHandler mOnReplyStatus;
		public event ReplyStatusHandler OnReplyStatus
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyStatus += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyStatus -= value; }
		}

		/// <summary>
		/// If a handler throws, later handlers are skipped and the exception reaches the caller of
		/// SendStatusReply.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyStatus(object sender, ReplyRCIStatusEventArgs e)
		{
			if (mOnReplyStatus != null)
				mOnReplyStatus(sender, e);
		}
	}
}
