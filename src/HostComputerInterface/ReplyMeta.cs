/*
 * Delivers a meta reply to OnReplyMeta subscribers. SendMetaReply calls raise_OnReplyMeta, which
 * invokes the combined delegate with this object as sender.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyMetaEvent
	{
		public void SendMetaReply(ReplyRCIMetaEventArgs e)
		{
			raise_OnReplyMeta(this, e);
		}

		/// <summary>
		/// Holds every subscribed handler as one multicast delegate. It is null until the first add
		/// and again after the last remove.
		/// </summary>
		ReplyMetaHandler mOnReplyMeta;
		public event ReplyMetaHandler OnReplyMeta
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyMeta += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyMeta -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyMeta(object sender, ReplyRCIMetaEventArgs e)
		{
			if (mOnReplyMeta != null)
				mOnReplyMeta(sender, e);
		}
	}
}
