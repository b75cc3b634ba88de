/*
 * Forwards an audio-init reply to whoever listens. SendAudioInitReply hands its arguments to
 * raise_OnReplyAudioInit, which calls each subscribed handler with this object as sender. Add,
 * remove and raise all lock on the instance, so they never run at once.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyAudioInitEvent
	{
		public void SendAudioInitReply(ReplyRCIAudioInitEventArgs e)
		{
			raise_OnReplyAudioInit(this, e);
		}

		ReplyAudioInitHandler mOnReplyAudioInit;
		public event ReplyAudioInitHandler OnReplyAudioInit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyAudioInit += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyAudioInit -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyAudioInit(object sender, ReplyRCIAudioInitEventArgs e)
		{
			// Null means no handler is attached, and the reply is simply dropped.
			if (mOnReplyAudioInit != null)
				mOnReplyAudioInit(sender, e);
		}
	}
}
