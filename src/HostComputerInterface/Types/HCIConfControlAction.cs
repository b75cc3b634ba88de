/*
 * Mutable record for a conference control action: a conference number, four flags and a port array
 * with its own count. The class only stores values: PortCount is kept apart from PortList and
 * never compared with its length. Assigned arrays are held by reference, so later changes to the
 * caller's array show through here.
 */
using System;
using System.Runtime.InteropServices;

namespace HostComputerInterface
{
	[Serializable]
	public class HCIConfControlAction
	{
		private UInt16 iConfNo = 0;
		private UInt16 iPortCount = 0;
		private bool bMonitor = false;
		private bool bTalk = false;
		private bool bMute = false;
		private bool bEnabled = false;
		private UInt16[] iPortList = null;

		public UInt16 ConfNo
		{
			get
			{
				return iConfNo;
			}
			set
			{
				iConfNo = value;
			}
		}

		public  bool IsMonitor
		{
			// U1 marshals the flag as a single byte when it crosses into native code, rather than
			// the default four-byte BOOL; the other three flags do the same.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return bMonitor;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				bMonitor = value;
			}
		}

		public  bool IsTalk
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return bTalk;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				bTalk = value;
			}
		}

		public  bool IsMute
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return bMute;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				bMute = value;
			}
		}

		public  bool IsEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return bEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				bEnabled = value;
			}
		}

		public UInt16 PortCount
		{
			get
			{
				return iPortCount;
			}
			set
			{
				iPortCount = value;
			}
		}

		public UInt16[] PortList
		{
			get
			{
				return iPortList;
			}
			set
			{
				iPortList = value;
			}
		}
	}
}
