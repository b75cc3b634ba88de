/*
 * Announces a recorder connection reply. SendConnectionReply raises OnRecorderConnectReply with
 * this object as sender and the caller's ReplyRCIRecorderConnEventArgs, the same argument type the
 * disconnection reply carries. Add, remove and raise lock on the instance.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyRecorderConnectionEvent
	{
		public void SendConnectionReply(ReplyRCIRecorderConnEventArgs e)
		{
			raise_OnRecorderConnectReply(this, e);
		}

		ReplyRecorderConnectionHandler mOnRecorderConnectReply;
		public event ReplyRecorderConnectionHandler OnRecorderConnectReply
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnRecorderConnectReply += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnRecorderConnectReply -= value; }
		}

		/// <summary>
		/// Handlers run while the instance lock is held. A handler that subscribes or unsubscribes
		/// on this same object from the same thread still succeeds, because the lock is re-entrant.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnRecorderConnectReply(object sender, ReplyRCIRecorderConnEventArgs e)
		{
			if (mOnRecorderConnectReply != null)
				mOnRecorderConnectReply(sender, e);
		}
	}
}
