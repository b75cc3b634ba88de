/*
 * Plain mutable record for an access-control action: a port, a count and two UInt16 arrays. Count
 * is never checked against either array's length, and the setters keep the arrays by reference.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
		public class HCIAccessControlAction
	{
		private UInt16 iPort = 0;
		private UInt16 iCount = 0;
		private UInt16[] iConfList = null;
		private UInt16[] iActionList = null;

		public UInt16 Port
		{
			get
			{
				return iPort;
			}
			set
			{
				iPort = value;
			}
		}

		public UInt16 Count
		{
			get
			{
				return iCount;
			}
			set
			{
				iCount = value;
			}
		}

		public UInt16[] ConfList
		{
			get
			{
				return iConfList;
			}
			set
			{
				iConfList = value;
			}
		}

		public UInt16[] ActionList
		{
			get
			{
				return iActionList;
			}
			set
			{
				iActionList = value;
			}
		}
	}
}
