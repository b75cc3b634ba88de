/*
 * Relays a switch reply to OnReplySwitch subscribers with this object as sender. SendSwitchReply
 * is the public way to raise it, and subscription changes and raises lock on the same instance.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplySwitchEvent
	{
		public void SendSwitchReply(ReplyRCISwitchEventArgs e)
		{
			raise_OnReplySwitch(this, e);
		}

		ReplySwitchHandler mOnReplySwitch;
		public event ReplySwitchHandler OnReplySwitch
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplySwitch += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplySwitch -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplySwitch(object sender, ReplyRCISwitchEventArgs e)
		{
			// No subscribers means a null field and no call.
			if (mOnReplySwitch != null)
				mOnReplySwitch(sender, e);
		}
	}
}
