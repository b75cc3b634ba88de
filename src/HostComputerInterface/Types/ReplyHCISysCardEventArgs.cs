/*
 * Event arguments listing system card statuses per slot, read in order or by index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCISysCardEventArgs : HCIEventArgs
	{
		private byte		iSlotCount = 0;
		private UInt16		iCount = 0;
		private ArrayList	alSysCardStatus = null;
		
		public byte GetSlotCount()
		{
			return iSlotCount;
		}

		/// <summary>
		/// Cursor bounded by iSlotCount. That count is a byte, so at most 255 cards are returned
		/// before the cursor yields null.
		/// </summary>
		public SysCardStatus SelectCard()
		{
			if (iCount < iSlotCount) 
			{
				SysCardStatus pSysCardStatus = alSysCardStatus[iCount] as SysCardStatus;
				iCount ++;
				return pSysCardStatus;
			}
			return null;
		}

		public SysCardStatus SelectCard(UInt16 iCard)
		{
			return (alSysCardStatus[iCard] as SysCardStatus);
		}
	}
}
