/*
 * Exposes OnControlReply and raises it whenever SendControlReply is called.
 */
using System;
using System.Runtime.CompilerServices;

namespace HostComputerInterface
{

	[Serializable]
	public class ReplyHCIEMSControlEvent
	{
		public event ReplyEMSMasterHandler OnControlReply = null;
		public void SendControlReply(HCIEventArgs e)
		{
			raise_OnControlReply(this,e);
		}

		/// <summary>
		/// Takes the base HCIEventArgs, so any derived reply can pass through. The call runs under
		/// a lock on this instance and is skipped when nothing is subscribed.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnControlReply(object sender, HCIEventArgs e)
		{
			if (OnControlReply != null)
			{
				OnControlReply(sender, e);
			}
		}
	}
}
