/*
 * Event arguments holding input levels, read in order or by port index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIInputLevelEventArgs : HCIEventArgs
	{
		private UInt16			iLevelCount=0;
		private UInt16			iCount=0;
		private	ArrayList		alInputLevels=null;

		/// <summary>
		/// Cursor bounded by iLevelCount: it returns the entry at iCount, advances the cursor, then
		/// returns null once every level has been read.
		/// </summary>
		public InputLevel SelectLevel()
		{
			if (iCount < iLevelCount) 
			{
				InputLevel pLevel = alInputLevels[iCount] as InputLevel;
				iCount ++;
				return pLevel;
			}
			return null;
		}
		public InputLevel SelectLevel(UInt16 iPort)
		{
			return (alInputLevels[iPort] as InputLevel);
		}

	}
}
