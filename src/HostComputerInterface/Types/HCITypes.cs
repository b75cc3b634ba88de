/*
 * Declares serializable types that have no members of their own, plus HCIEventArgs, an EventArgs
 * base holding a 16-bit count. ReplyHCIISDNUsageEventArgs derives from it without adding anything.
 * InputLevel, OutputLevel and VoxLevel derive from Level, so any of them can be passed where a
 * Level is asked for.
 */
using System;

namespace HostComputerInterface
{
	// Base of every ReplyHCI*EventArgs
	[Serializable]
	public class HCIEventArgs : EventArgs
	{
		private UInt16 iCount;

		/// <summary>
		/// Protected, so only derived args classes can read or set the count.
		/// </summary>
		protected UInt16 Count
		{
			get
			{
				return iCount;
			}

			set
			{
				iCount = value;
			}
		}
	}

	[Serializable]
	public class ReplyHCIISDNUsageEventArgs : HCIEventArgs
	{
	}

	[Serializable]
	public class Level
	{
	}

	[Serializable]
	public class InputLevel : Level
	{
	}

	[Serializable]
	public class OutputLevel : Level
	{
	}

	[Serializable]
	public class VoxLevel : Level
	{
	}

	[Serializable]
	public class Port
	{
	}

	[Serializable]
	public class CrosspointAction
	{
	}

	[Serializable]
	public class GPIO_SFOAction
	{
	}

	[Serializable]
	public class RemoteKeyAction
	{
	}

	[Serializable]
	public class GPIO_SFOCardAction
	{
	}

	[Serializable]
	public class GPIO_SFOPinStatus
	{
	}

	[Serializable]
	public class SysCardStatus
	{
	}

	[Serializable]
	public class RCUStatus
	{
	}

	[Serializable]
	public class PanelStatus
	{
	}

	[Serializable]
	public class HCIXPointStatus
	{
	}

	[Serializable]
	public class HCIVenixStatus
	{
	}

	[Serializable]
	public class HCIUserLogin
	{
	}

	[Serializable]
	public class HCIKeysetStatus
	{
	}

	[Serializable]
	public class HCIFirmwareStatus
	{
	}

	[Serializable]
	public class CPUStatus
	{
	}
}
