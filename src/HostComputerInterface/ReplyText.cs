/*
 * SendTextReply forwards a text reply to raise_OnReplyText, which calls each OnReplyText handler
 * with this object as sender.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyTextEvent
	{
		public void SendTextReply(ReplyRCITextEventArgs e)
		{
			raise_OnReplyText(this, e);
		}

		ReplyTextHandler mOnReplyText;
		public event ReplyTextHandler OnReplyText
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyText += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyText -= value; }
		}

		/// <summary>
		/// The instance lock stays held while handlers run, so a long handler delays subscriptions
		/// from other threads.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyText(object sender, ReplyRCITextEventArgs e)
		{
			if (mOnReplyText != null)
				mOnReplyText(sender, e);
		}
	}
}
