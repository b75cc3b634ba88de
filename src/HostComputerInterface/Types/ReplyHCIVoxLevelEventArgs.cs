using System;
using System.Collections;

namespace HostComputerInterface
{	
	[Serializable]
	public class ReplyHCIVoxLevelEventArgs : HCIEventArgs
	{
		private UInt16		iLevelCount=0;
		private UInt16		iCount=0;
		private	ArrayList	alVoxLevels=null;

		/// <summary>
		/// Sequential read bounded by iLevelCount. It returns null after the last level.
		/// </summary>
		public VoxLevel SelectLevel()
		{
			if (iCount < iLevelCount) 
			{
				VoxLevel pLevel = alVoxLevels[iCount] as VoxLevel;
				iCount ++;
				return pLevel;
			}
			return null;
		}

		/// <summary>
		/// Indexed by port. It leaves the sequential cursor alone and throws past the end of the
		/// list.
		/// </summary>
		public VoxLevel SelectLevel(UInt16 iPort)
		{
			return (alVoxLevels[iPort] as VoxLevel);
		}
	}
}
