/*
 * Firmware status entries, read either by index or through a forward cursor.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIFirmwareStatusEventArgs : HCIEventArgs
	{
		private	UInt16 iFirmwareCount = 0;

		private ArrayList alFirmwareStatus = null;

		/// <summary>
		/// Leaves the cursor unchanged; an index outside the list makes ArrayList throw.
		/// </summary>
		public HCIFirmwareStatus SelectFirmware(UInt16 i)
		{
			return (alFirmwareStatus[i] as HCIFirmwareStatus);
		}

		/// <summary>
		/// Returns the entry at Count, a member of the HCIEventArgs base, and then increments it.
		/// Once Count reaches iFirmwareCount it returns null.
		/// </summary>
		public HCIFirmwareStatus SelectFirmware()
		{
			if (Count < iFirmwareCount) 
			{
				return (alFirmwareStatus[Count++] as HCIFirmwareStatus);
			}
			return null;
		}

		public UInt16 FirmwareCount
		{
			get
			{
				return iFirmwareCount;
			}
		}
	}
}
