/*
 * SendRecorderSanReply raises OnSanEvent with this object as sender and the caller's
 * ReplyRCISanRestoreEventArgs unchanged. Subscription and raising are serialized on the instance
 * lock.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyRecorderSanEvent
	{
		public void SendRecorderSanReply(ReplyRCISanRestoreEventArgs e)
		{
			raise_OnSanEvent(this, e);
		}

		/// <summary>
		/// The multicast delegate behind OnSanEvent; it is null when no handler is attached.
		/// </summary>
		ReplyRCISanEventHandler mOnSanEvent;
		public event ReplyRCISanEventHandler OnSanEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnSanEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnSanEvent -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnSanEvent(object sender, ReplyRCISanRestoreEventArgs e)
		{
			// With no handler attached, the arguments are discarded.
			if (mOnSanEvent != null)
				mOnSanEvent(sender, e);
		}
	}
}
