/*
 * Read-only logoff request arguments: a port, a user number and a role, each 0 unless assigned.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCILogoffRequestEventArgs : HCIEventArgs
	{		
		private UInt16 iPortNo = 0;
		private UInt16 iUserNo = 0;
		private UInt16 iRole = 0;

		public UInt16 PortNo
		{
			get
			{
				return iPortNo;
			}
		}
		public UInt16 UserNo
		{
			get
			{
				return iUserNo;
			}
		}

		public UInt16 Role
		{
			get
			{
				return iRole;
			}
		}

	}
}
