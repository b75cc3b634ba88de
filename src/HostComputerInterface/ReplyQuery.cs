/*
 * Relays a query reply. SendQueryReply forwards its arguments to raise_OnReplyQuery, which calls
 * the OnReplyQuery handlers with this object as sender.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class ReplyQueryEvent
	{
		public void SendQueryReply(ReplyRCIQueryEventArgs e)
		{
			raise_OnReplyQuery(this, e);
		}

		/// <summary>
		/// The accessors below combine handlers into this field and remove them from it. Removing a
		/// handler that is not present leaves the field unchanged.
		/// </summary>
		ReplyQueryHandler mOnReplyQuery;
		public event ReplyQueryHandler OnReplyQuery
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnReplyQuery += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnReplyQuery -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyQuery(object sender, ReplyRCIQueryEventArgs e)
		{
			if (mOnReplyQuery != null)
				mOnReplyQuery(sender, e);
		}
	}
}
