using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIActionEventArgs : HCIEventArgs
	{
		private	UInt16 iActionCount = 0;
		private ArrayList alActionList = null;

		public HCIAction SelectAction()
		{
			if (iActionCount < alActionList.Count) 
			{
				HCIAction pActionStruct = ((HCIAction)(alActionList[iActionCount] as HCIAction));
				iActionCount ++;
				return (pActionStruct);
			}
			return null;
		}
	}
}
