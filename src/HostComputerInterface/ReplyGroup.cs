/*
 * Passes a group reply to the handlers on OnReplyGroup, with this object as sender. SendGroupReply
 * is the public entry and raise_OnReplyGroup makes the call; the accessors and the raise share the
 * instance lock.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyGroupEvent
	{
		public void SendGroupReply(ReplyRCIGroupEventArgs e)
		{
			raise_OnReplyGroup(this, e);
		}

		ReplyGroupHandler mOnReplyGroup;
		public event ReplyGroupHandler OnReplyGroup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyGroup += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyGroup -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyGroup(object sender, ReplyRCIGroupEventArgs e)
		{
			// Skipped when nothing is subscribed, so sending with no listeners has no effect.
			if (mOnReplyGroup != null)
				mOnReplyGroup(sender, e);
		}
	}
}
