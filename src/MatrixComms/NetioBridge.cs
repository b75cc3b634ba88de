using System;
using System.Runtime.InteropServices;

namespace MatrixComms
{
	// DLL wrapper class for exporting the dll library functions.
	// Similar to using #import dll in C++
	[Serializable]
	class NetioBridge
	{
		// NetInitialize is used on a RS-232 connection
		[DllImport("netio.dll", EntryPoint = "NetInitialise", CharSet = CharSet.Auto)]
		public static extern UInt16 NetInitialise(byte iSystem, [Out, In] NetAddress netAddr);

		// NetInitializeIP is used on an Ethernet connection
		[DllImport("netio.dll", EntryPoint = "NetInitaliseIP", CharSet = CharSet.Auto)]
		public static extern unsafe UInt16 NetInitaliseIP(UInt32 iHostPort,
												   UInt32 iCSUPort,
												   sbyte* szIPAddr,
												   [Out, In] NetAddress netAddr);

		// NetClose frees up the memory used when creating the connection.
		[DllImport("netio.dll", EntryPoint = "NetClose", CharSet = CharSet.Auto)]
		public static extern void NetClose();

		/// <summary>
		/// The length travels separately from iMessageLength; the result is a 16-bit status.
		/// </summary>
		[DllImport("netio.dll", EntryPoint = "NetTransmitTo", CallingConvention = CallingConvention.StdCall)]
		public static extern UInt16 NetTransmitTo([MarshalAs(UnmanagedType.LPStruct)]MessageStruct netMessage, UInt16 iLength);

		/// <summary>
		/// The bool result is marshaled as a 4-byte Win32 BOOL by default.
		/// </summary>
		[DllImport("netio.dll", EntryPoint = "NetAddDatagram", CallingConvention = CallingConvention.StdCall)]
		public static extern bool NetAddDatagram([MarshalAs(UnmanagedType.LPStruct)]MessageStruct netMessage, UInt16 iLength);

		/// <summary>
		/// [In, Out] copies the native buffer back into netMessage, and ref lets the native side
		/// overwrite iLength.
		/// </summary>
		[DllImport("netio.dll", EntryPoint = "NetReceiveFrom", CallingConvention = CallingConvention.StdCall)]
		public static extern bool NetReceiveFrom([In, Out]MessageStruct netMessage, ref UInt16 iLength);

		[DllImport("netio.dll", EntryPoint = "NetPoll", CharSet = CharSet.Auto)]
		public static extern void NetPoll();

		[DllImport("netio.dll", EntryPoint = "NetPing", CharSet = CharSet.Auto)]
		public static extern void NetPing();
	}
}
