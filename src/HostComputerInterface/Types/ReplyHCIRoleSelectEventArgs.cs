/*
 * Read-only role selection arguments: a port, a user number and a role number, each 0 unless
 * assigned.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIRoleSelectEventArgs : HCIEventArgs
	{
		private UInt16 iPortNo = 0;
		private UInt16 iUserNo = 0;
		private UInt16 iRoleNo = 0;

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

		public UInt16 RoleNo
		{
			get
			{
				return iRoleNo;
			}
		}

	}
}
