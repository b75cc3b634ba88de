/*
 * Event arguments listing remote key actions with their count, read in order or by index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIRemoteKeyEventArgs : HCIEventArgs
	{
		private UInt16			iActionCount=0;
		private UInt16			iCount=0;
		private ArrayList		alRemoteKeyActions=null;
		
		public UInt16 GetActionCount()
		{
			return iActionCount;
		}

		/// <summary>
		/// Returns the action at iCount, then advances the cursor; it returns null once
		/// iActionCount actions have been read.
		/// </summary>
		public RemoteKeyAction SelectAction()
		{
			if (iCount < iActionCount) 
			{
				RemoteKeyAction pRKA = alRemoteKeyActions[iCount] as RemoteKeyAction;
				iCount ++;
				return (pRKA);
			}
			return null; 
		}

		/// <summary>
		/// Indexed access leaves iCount alone; an index outside the list makes ArrayList throw.
		/// </summary>
		public RemoteKeyAction SelectAction(UInt16 iAction)
		{
			return (alRemoteKeyActions[iAction] as RemoteKeyAction);
		}

	}
}
