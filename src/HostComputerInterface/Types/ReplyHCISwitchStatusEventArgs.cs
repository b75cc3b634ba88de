/*
 * Switch status entries, read by index or through a cursor.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCISwitchStatusEventArgs : HCIEventArgs
	{
		private UInt16 iSwitchCount = 0;

		private ArrayList alSwitchStatus = null;

		public HCISwitchStatus SelectSwitch(UInt16 i)
		{
			return (alSwitchStatus[i] as HCISwitchStatus);
		}

		/// <summary>
		/// Uses the base class's Count as the cursor and post-increments it, so three switches give
		/// three entries and then null.
		/// </summary>
		public HCISwitchStatus SelectSwitch()
		{
			if (Count < iSwitchCount) 
			{
				return (alSwitchStatus[Count ++] as HCISwitchStatus);
			}
			return null;
		}

		public UInt16 SwitchCount
		{
			get
			{
				return iSwitchCount;
			}
		}
	}
}
