/*
 * Event arguments that hand out ActionActionList entries in order.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIActionEventArgs : HCIEventArgs
	{
		private	UInt16 iActionCount = 0;
		private ArrayList alActionList = null;

		/// <summary>
		/// Forward cursor: each call returns the entry at iActionCount and advances it. Once the
		/// cursor reaches the list's Count it returns null, and it never resets.
		/// </summary>
		public ActionActionList SelectAction()
		{
			if (iActionCount < alActionList.Count) 
			{
				ActionActionList pActionStruct = alActionList[iActionCount] as ActionActionList;
				iActionCount ++;
				return (pActionStruct);
			}
			return null;
		}
	}
}
