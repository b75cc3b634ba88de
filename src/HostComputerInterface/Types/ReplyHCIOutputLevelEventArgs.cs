/*
 * Event arguments holding output levels, read in order or by port index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{

	[Serializable]
	public class ReplyHCIOutputLevelEventArgs : HCIEventArgs
	{
		private UInt16			iLevelCount=0;
		private UInt16			iCount=0;
		private	ArrayList		alOutputLevels=null;
		
		/// <summary>
		/// Returns the level at iCount and advances it; after iLevelCount calls it returns null,
		/// and there is no rewind.
		/// </summary>
		public OutputLevel SelectLevel()
		{
			if (iCount < iLevelCount) 
			{
				OutputLevel pLevel = alOutputLevels[iCount] as OutputLevel;
				iCount ++;
				return pLevel;
			}
			return null;
		}

		public OutputLevel SelectLevel(UInt16 iPort)
		{
			return (alOutputLevels[iPort] as OutputLevel);
		}
	}
}
