/*
 * Read-only event arguments for a call status report: a line port, a keyset port, an action byte,
 * and a number held as a byte array.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCICallStatusEventArgs : HCIEventArgs
	{
		private UInt16 iLinePort = 0;		
		private UInt16 iKeysetPort = 0;
		private byte bAction = 0;
		private byte bNumLength = 0;
		private byte[] bNumber = null;

		public UInt16 LinePort
		{
			get
			{
				return iLinePort;
			}
		}
		public UInt16 KeysetPort
		{
			get
			{
				return iKeysetPort;
			}
		}
		public byte Action
		{
			get
			{
				return bAction;
			}
		}
		/// <summary>
		/// NumberLength is a separate stored byte; it is not computed from Number.Length.
		/// </summary>
		public byte NumberLength
		{
			get
			{
				return bNumLength;
			}
		}
		public byte[] Number
		{
			get
			{
				return bNumber;
			}
		}
	}
}
