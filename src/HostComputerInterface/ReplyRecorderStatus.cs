/*
 * Forwards a recorder status reply. SendRecorderStatusReply calls raise_OnRecorderStatusReply,
 * which invokes the OnRecorderStatusReply handlers with this object as sender. Adding, removing
 * and raising all take the lock on the instance, so a raise sees a stable handler list.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyRecorderStatusEvent
	{
		public void SendRecorderStatusReply(ReplyRCIRecorderStatusEventArgs e)
		{
			raise_OnRecorderStatusReply(this, e);
		}

		ReplyRecorderStatusHandler mOnRecorderStatusReply;
		public event ReplyRecorderStatusHandler OnRecorderStatusReply
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnRecorderStatusReply += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnRecorderStatusReply -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnRecorderStatusReply(object sender, ReplyRCIRecorderStatusEventArgs e)
		{
			// Nothing happens when no handler is attached.
			if (mOnRecorderStatusReply != null)
				mOnRecorderStatusReply(sender, e);
		}
	}
}
