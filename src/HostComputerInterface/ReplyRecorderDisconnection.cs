/*
 * Announces a recorder disconnection reply. SendDisconnectReply raises OnRecorderDisconnectReply
 * with this object as sender, reusing the connection reply's argument type. Unlike the other
 * classes here, this one is not marked Serializable. Add, remove and raise lock on the instance.
 */
namespace HostComputerInterface
{
	public class ReplyRecorderDisconnectionEvent
	{
		public void SendDisconnectReply(ReplyRCIRecorderConnEventArgs e)
		{
			raise_OnRecorderDisconnectReply(this, e);
		}

		ReplyRecorderDisconnectHandler mOnRecorderDisconnectReply;
		public event ReplyRecorderDisconnectHandler OnRecorderDisconnectReply
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mOnRecorderDisconnectReply += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mOnRecorderDisconnectReply -= value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnRecorderDisconnectReply(object sender, ReplyRCIRecorderConnEventArgs e)
		{
			// Null when nobody listens, in which case the reply is dropped.
			if (mOnRecorderDisconnectReply != null)
				mOnRecorderDisconnectReply(sender, e);
		}
	}
}
