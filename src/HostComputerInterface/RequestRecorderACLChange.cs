/*
 * Carries a recorder ACL change request rather than a reply. SendRecorderACLChangeRequest raises
 * OnACLChangeRequest with this object as sender and the caller's arguments. Add, remove and raise
 * all lock on the instance.
 */
using System;

namespace HostComputerInterface
{
	[System.Serializable]
	public class RequestRecorderACLChangeEvent
	{
		public void SendRecorderACLChangeRequest(RequestRecorderACLChangeEventArgs e)
		{
			raise_OnACLChangeRequest(this, e);
		}

		RequestRecorderACLChangeHandler mOnACLChangeRequest;
		public event RequestRecorderACLChangeHandler OnACLChangeRequest
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnACLChangeRequest += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnACLChangeRequest -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnACLChangeRequest(object sender, RequestRecorderACLChangeEventArgs e)
		{
			// With nothing subscribed the request is dropped without notice; otherwise handlers
			// run in subscription order.
			if (mOnACLChangeRequest != null)
				mOnACLChangeRequest(sender, e);
		}
	}
}
