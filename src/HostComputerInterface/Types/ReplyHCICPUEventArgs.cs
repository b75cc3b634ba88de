/*
 * Event arguments exposing one CPUStatus object, or null if none was assigned.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCICPUEventArgs : HCIEventArgs
	{
		private CPUStatus pCPUStatus = null;

		public CPUStatus GetCPUStatus()
		{
			return (pCPUStatus);
		}
	}
}
