/*
 * Event arguments listing status entries per slot, read in order or by card index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIRCUEventArgs : HCIEventArgs
	{
		private UInt16		iSlotCount=0;
		private UInt16		iCount=0;
		private ArrayList alRCUStatus=null;
		
		public UInt16 GetSlotCount()
		{
			return iSlotCount;
		}

		/// <summary>
		/// Walks slots from iCount up to iSlotCount, returning null after the last slot. An entry
		/// of another type also comes back as null because of as.
		/// </summary>
		public RCUStatus SelectCard()
		{
			if (iCount < iSlotCount) 
			{
				RCUStatus pRCUStatus = alRCUStatus[iCount] as RCUStatus;
				iCount ++;
				return (pRCUStatus);
			}
			return null;
		}

		public RCUStatus SelectCard(UInt16 iCard)
		{
			return (alRCUStatus[iCard] as RCUStatus);
		}
	}
}
