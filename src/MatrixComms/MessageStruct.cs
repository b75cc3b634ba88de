/*
 * Holds one message: four 16-bit fields and 8 reserved bytes form a 16-byte header, then a fixed
 * 834-byte data area when marshalled.
 */
using System.Runtime.InteropServices;
using System;

namespace MatrixComms
{
	// stuff to do with the network messages
	[Serializable]
	public class MessageStruct
	{
		public ushort iMessageLength;
		public ushort iMessageID;
		public ushort iMessageFlags;
		public ushort iMessageFrequency;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] abMessageReserved;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 834)]
		public byte[] abMessageData;

		public MessageStruct()
		{
		}
	}
}
