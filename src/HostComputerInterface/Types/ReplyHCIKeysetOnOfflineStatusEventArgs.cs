/*
 * Read-only arguments for a keyset online or offline report: a port number and a status value,
 * both 0 unless assigned.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIKeysetOnOfflineStatusEventArgs : HCIEventArgs
	{
		private UInt16 iPortNo = 0;
		private UInt16 keysetStatus = 0;

		public UInt16 PortNo
		{
			get
			{
				return iPortNo;
			}
		}

		public UInt16 Status
		{
			get
			{
				return keysetStatus;
			}
		}
	}
}
