/*
 * Fans a dual reply out to the subscribers of OnReplyDual. SendDualReply passes its arguments
 * straight through, and handlers see this object, not the original source, as sender.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyDualEvent
	{
		public void SendDualReply(ReplyRCIDualEventArgs e)
		{
			raise_OnReplyDual(this, e);
		}

		ReplyDualHandler mOnReplyDual;
		public event ReplyDualHandler OnReplyDual
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyDual += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyDual -= value; }
		}

		/// <summary>
		/// Synchronized locks this instance for the whole call, so a subscribe or unsubscribe from
		/// another thread waits until every handler has returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyDual(object sender, ReplyRCIDualEventArgs e)
		{
			if (mOnReplyDual != null)
				mOnReplyDual(sender, e);
		}
	}
}
