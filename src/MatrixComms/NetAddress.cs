/*
 * Holds a 4-byte IP address buffer, marshalled by value for the netio.dll initialise calls.
 */
using System.Runtime.InteropServices;
using System;

namespace MatrixComms
{
	// some .h definitions
	[Serializable]
	class NetAddress
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] abIPAddress;

		public NetAddress()
		{
		}
	}
}
