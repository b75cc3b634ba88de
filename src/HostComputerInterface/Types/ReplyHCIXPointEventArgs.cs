/*
 * Event arguments listing cross-point statuses, read in order or by index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIXPointEventArgs : HCIEventArgs
	{
		private UInt16		iCrossPointCount = 0;
        private UInt16 noEntries;	
		private ArrayList	alXPointStatus=null;
		private UInt16		iXPointCount=0;
		
		/// <summary>
		/// Returns the total number of cross-points, not the cursor position.
		/// </summary>
		public UInt16 GetXPointCount()
		{
			return iCrossPointCount;
		}

		/// <summary>
		/// The cursor iXPointCount runs up to iCrossPointCount and returns each entry once; after
		/// that it returns null and never resets.
		/// </summary>
		public HCIXPointStatus SelectXPoint()
		{
			if (iXPointCount < iCrossPointCount) 
			{
				HCIXPointStatus pXPointStatus = alXPointStatus[iXPointCount] as HCIXPointStatus;
				iXPointCount ++;
				return (pXPointStatus);
			}
			return null;
		}

		public HCIXPointStatus SelectXPoint(UInt16 iXPoint)
		{
			return (alXPointStatus[iXPoint] as HCIXPointStatus);
		}
	}
}
