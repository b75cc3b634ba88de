/*
 * Read-only carrier for a broadcast reply: a message class, a message code and the message text.
 * None of the fields has a setter here, and they default to 0 and null.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIBCastEventArgs : HCIEventArgs
	{
		private string	sMessage = null;
		private UInt16	iClass = 0;
		private UInt16	iCode = 0;

		public UInt16 GetMessageClass()
		{
			return iClass;
		}
		public UInt16 GetMessageCode()
		{
			return iCode;
		}
		public string GetBCastMessage()
		{
			return sMessage;
		}
	}
}
