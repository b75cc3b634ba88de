/*
 * Event arguments exposing one HCIConfMergeAction by reference through a read-only property.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIConfMergeActionEventArgs : HCIEventArgs
	{
		HCIConfMergeAction	pConfMergeAction = null;

		public HCIConfMergeAction ConfMergeAction
		{
			get
			{
				return	pConfMergeAction;
			}
		}
	}
}
