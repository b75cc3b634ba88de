/*
 * Mutable record for one switch's status: a UInt16 port number plus five byte fields for the two
 * port modes, the selected port, the physical port and the switch type. Each value is stored
 * exactly as set, with no range checks.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class HCISwitchStatus
	{
		private UInt16	iPortNo=0;
		private byte	bPort1Mode=0;
		private byte	bPort2Mode=0;
		private byte	bPortSelect=0;
		private byte	bPhysicalPort=0;
		private byte	bSwitchType=0;

		public UInt16 PortNo
		{
			get{return iPortNo;}
			set{iPortNo=value;}
		}

		public byte Port1Mode
		{
			get{return bPort1Mode;}
			set{bPort1Mode=value;}
		}

		public byte Port2Mode
		{
			get{return bPort2Mode;}
			set{bPort2Mode=value;}
		}

		public byte SelectedPort
		{
			get{return bPortSelect;}
			set{bPortSelect=value;}
		}

		public byte PhysicalPort
		{
			get{return bPhysicalPort;}
			set{bPhysicalPort=value;}
		}

		public byte SwitchType
		{
			get{return bSwitchType;}
			set{bSwitchType=value;}
		}
	}
}
