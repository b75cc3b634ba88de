/*
 * Keyset status entries, reached by index or by a forward cursor.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIKeysetStatusEventArgs : HCIEventArgs
	{
		private ArrayList alKeysetStatus = null;
		
		private	UInt16 iKeysetCount = 0;		
		
		public HCIKeysetStatus SelectKeyset(UInt16 i)
		{
			return (alKeysetStatus[i] as HCIKeysetStatus);
		}
		
		/// <summary>
		/// Uses the base class's Count as the cursor and post-increments it; when Count reaches
		/// iKeysetCount it returns null.
		/// </summary>
		public HCIKeysetStatus SelectKeyset()
		{
			if (Count < iKeysetCount) 
			{
				return (alKeysetStatus[Count++] as HCIKeysetStatus);
			}
			return null;
		}

		public UInt16 KeysetCount
		{
			get
			{
				return iKeysetCount;
			}
		}	
	}
}
