/*
 * SendPlayReply raises OnReplyPlay, giving each handler this object as sender and the caller's
 * arguments unchanged. Adding, removing and raising all take the lock on this instance.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyPlayEvent
	{
		public void SendPlayReply(ReplyRCIPlayEventArgs e)
		{
			raise_OnReplyPlay(this, e);
		}

		ReplyPlayHandler mOnReplyPlay;
		public event ReplyPlayHandler OnReplyPlay
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyPlay += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyPlay -= value; }
		}

		/// <summary>
		/// Handlers run in subscription order inside the lock. If one throws, the rest are not
		/// called and the exception reaches the SendPlayReply caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyPlay(object sender, ReplyRCIPlayEventArgs e)
		{
			if (mOnReplyPlay != null)
				mOnReplyPlay(sender, e);
		}
	}
}
