/*
 * Passes a recorder silence reply to OnSilenceEvent subscribers. SendRecorderSilenceReply calls
 * raise_OnSilenceEvent, which invokes each handler in subscription order with this object as
 * sender.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyRecorderSilenceEvent
	{
		public void SendRecorderSilenceReply(ReplyRCISilenceEventArgs e)
		{
			raise_OnSilenceEvent(this, e);
		}

		ReplyRCISilenceEventHandler mOnSilenceEvent;
		public event ReplyRCISilenceEventHandler OnSilenceEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnSilenceEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnSilenceEvent -= value; }
		}

		/// <summary>
		/// Synchronized locks the instance, so a raise waits for any add or remove in progress, and
		/// the reverse.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnSilenceEvent(object sender, ReplyRCISilenceEventArgs e)
		{
			if (mOnSilenceEvent != null)
				mOnSilenceEvent(sender, e);
		}
	}
}
