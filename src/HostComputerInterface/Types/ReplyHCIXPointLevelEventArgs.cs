/*
 * XPointLevels holds a destination port and its levels. SetLevelCount must come first, because it
 * creates the list and resets the cursor. Levels are then added with AddLevel and read back with
 * GetLevel. ReplyHCIXPointLevelEventArgs returns one XPointLevels.
 */
using System;
using System.Collections;
namespace HostComputerInterface
{
	[Serializable]
	
	public class XPointLevels
	{
      
		private	UInt16 iLevelCount=0,iCount=0;
		private UInt16 iDestinationPort=0;
		private	ArrayList alLevels=null;
		
		/// <summary>
		/// Sets the expected count and starts a new empty list, which drops any levels already
		/// added; the list grows as levels are added.
		/// </summary>
		public void SetLevelCount(UInt16 count)
		{
			iLevelCount=count;
			iCount = 0;
			alLevels = new ArrayList(iCount);
		}

		public void SetDestinationPort(UInt16 iPort)
		{
			iDestinationPort = iPort;
		}

		public void AddLevel(Level pLevel)
		{
			alLevels.Add(pLevel);
		}

		public UInt16 GetLevelCount()
		{
			return iLevelCount;
		}

		public UInt16 GetDestinationPort()
		{
			return iDestinationPort;
		}

		/// <summary>
		/// Forward cursor: after SetLevelCount(2), AddLevel(a) and AddLevel(b), successive calls
		/// return a, then b, then null.
		/// </summary>
		public Level GetLevel()
		{
			if (iCount < iLevelCount) 
			{
				Level pLevel = alLevels[iCount] as Level;
				iCount ++;
				return pLevel;
			}
			return null;	
		}
	}
	
	[Serializable]
	public class ReplyHCIXPointLevelEventArgs : HCIEventArgs
	{
		XPointLevels pXPointLevels=null;

		public XPointLevels GetLevels()
		{
			return pXPointLevels;	
		}

	}
}
