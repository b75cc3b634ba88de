/*
 * Reports a recorder error. SendRecorderError passes its arguments to raise_OnErrorEvent, which
 * calls every OnErrorEvent handler with this object as sender.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyRecorderErrorEvent
	{
		public void SendRecorderError(ReplyRCIRecorderErrorEventArgs e)
		{
			raise_OnErrorEvent(this, e);
		}

		ReplyRCIErrorEventHandler mOnErrorEvent;
		public event ReplyRCIErrorEventHandler OnErrorEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnErrorEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnErrorEvent -= value; }
		}

		/// <summary>
		/// The lock on this instance is held through all handler calls, so concurrent subscribers
		/// wait until the error has been delivered.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnErrorEvent(object sender, ReplyRCIRecorderErrorEventArgs e)
		{
			if (mOnErrorEvent != null)
				mOnErrorEvent(sender, e);
		}
	}
}
