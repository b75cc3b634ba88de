/*
 * Event arguments listing panel statuses, read in order or by panel index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIPanelEventArgs : HCIEventArgs
	{
		private UInt16		iPanelCount=0;
		private UInt16		iCount=0;
		private ArrayList	alPanelStatus=null;

		/// <summary>
		/// Forward cursor bounded by iPanelCount. The indexed overload below does not move it, so
		/// the two can be mixed freely.
		/// </summary>
		public PanelStatus SelectPanel()
		{
			if (iCount < iPanelCount) 
			{
				PanelStatus	pPanelStatus = alPanelStatus[iCount] as PanelStatus;
				iCount ++;
				return pPanelStatus;
			}
			return null;
		}

		public PanelStatus SelectPanel(UInt16 iPanel)
		{
			return (alPanelStatus[iPanel] as PanelStatus);
		}
	}
}
