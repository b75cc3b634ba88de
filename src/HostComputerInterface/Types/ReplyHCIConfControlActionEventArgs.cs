/*
 * Event arguments that carry one HCIConfControlAction. It is returned by reference, so every
 * caller sees and can change the same object.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIConfControlActionEventArgs : HCIEventArgs
	{
		private HCIConfControlAction pConfControlAction = null;

		public HCIConfControlAction ConfControlAction
		{
			get
			{
				return pConfControlAction;
			}
		}
	}
}
