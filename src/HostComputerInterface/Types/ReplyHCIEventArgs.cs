/*
 * Generic reply arguments holding a raw message byte array and a UInt16 message id. The array is
 * returned itself, not a copy.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIEventArgs : HCIEventArgs
	{
		private byte[] abMessage=null;
		private UInt16 iMessageID = 0;

		public byte[] GetMessageData()
		{
			return (abMessage);
		}

		public UInt16 GetMesageID()
		{
			return (iMessageID);
		}
	}
}
