/*
 * Read-only time reply holding two UInt32 values, a time and an uptime, each 0 until assigned.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCITimeEventArgs : HCIEventArgs
	{
		private UInt32 iTime=0;
		private UInt32 iUpTime=0;
		
		public UInt32 GetTime()
		{
			return iTime;
		}
		public UInt32 GetUpTime()
		{
			return iUpTime;
		}
	}
}
