/*
 * Hands a record reply to the OnReplyRecord subscribers through SendRecordReply, with this object
 * as sender. The lock on the instance keeps subscription changes from overlapping a raise.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyRecordEvent
	{
		public void SendRecordReply(ReplyRCIRecordEventArgs e)
		{
			raise_OnReplyRecord(this, e);
		}

		ReplyRecordHandler mOnReplyRecord;
		public event ReplyRecordHandler OnReplyRecord
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyRecord += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyRecord -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyRecord(object sender, ReplyRCIRecordEventArgs e)
		{
			// With no subscribers the field is null, and the call does nothing.
			if (mOnReplyRecord != null)
				mOnReplyRecord(sender, e);
		}
	}
}
