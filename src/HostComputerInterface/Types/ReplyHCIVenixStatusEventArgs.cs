/*
 * Status entries, read by index or through a forward cursor.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIVenixStatusEventArgs : HCIEventArgs
	{
		private	UInt16 iVenixCount = 0;
		private ArrayList alVenixStatus = null;		

		public HCIVenixStatus SelectVenix(UInt16 i)
		{
			return (alVenixStatus[i] as HCIVenixStatus);
		}

		/// <summary>
		/// Reads the entry at the base class's Count and post-increments it; once Count reaches
		/// iVenixCount it returns null.
		/// </summary>
		public HCIVenixStatus SelectVenix()
		{
			if (Count < iVenixCount) 
			{
				return (alVenixStatus[Count++] as HCIVenixStatus);
			}
			return null;
		}

		public UInt16 VenixCount
		{
			get
			{
				return iVenixCount;
			}
		}	

	}
}
