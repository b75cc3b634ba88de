//
//   Message.cs - basic/base message object class
//
using System;

namespace MatrixComms
{
	// Created as a generic message - flags 2 x 8 bytes.
	[Serializable]
	public class Message
	{
		/// <summary>
		/// Shared with subclasses, which read and write its fields directly.
		/// </summary>
		protected MessageStruct pMessage;

		/// <summary>
		/// For Creating from Dataram message
		/// </summary>
		/// <param name="aMessage"></param>
		public Message(byte[] aMessage)
		{
			pMessage = new MessageStruct();
			pMessage.abMessageData = new byte[834];

			// Accepts 2 to 836 bytes: two header bytes plus at most the 834-byte data buffer;
			// anything else throws.
			if (aMessage == null || aMessage.GetLength(0) < 2 || aMessage.GetLength(0) - 2 > pMessage.abMessageData.GetLength(0))
			{
				throw new ArgumentException("Message length is out of range.", "aMessage");
			}

			// The arithmetic nets to length minus 2, so a 10-byte input gives 8 data bytes; the
			// stored length adds 16 and swaps the two bytes, the same encoding NetMessage uses.
			ushort iLength = (ushort)(aMessage.GetLength(0) - 7 + 5);
			pMessage.iMessageLength = (ushort)((((iLength + 16) >> 8) & 0x00FF) | (((iLength + 16) << 8) & 0xFF00));

			pMessage.iMessageID = aMessage[0];
			pMessage.iMessageFlags = aMessage[1];
			System.Array.Copy(aMessage, 2, pMessage.abMessageData, 0, iLength);
		}

		public Message()
		{
			pMessage = new MessageStruct();

			pMessage.abMessageReserved = new byte[8];
			pMessage.abMessageReserved.Initialize();
			pMessage.abMessageData = new byte[834];
			pMessage.abMessageData.Initialize();
		}

		/// <summary>
		/// Base returns null; subclasses override it to build the bytes that MatrixConnection.Send
		/// transmits.
		/// </summary>
		public virtual byte[] ToDataram()
		{
			// deo nothing here
			return null;
		}

		/// <summary>
		/// Base returns 0; MatrixConnection.Receive reports this return as the received length.
		/// </summary>
		public virtual ushort ToNetMessage(byte[] aMessage)
		{
			// deo nothing here
			return 0;
		}

		public void SetMessageID(ushort iID)
		{
			pMessage.iMessageID = iID;
		}

		public void SetMessageFlags(ushort iFlags)
		{
			pMessage.iMessageFlags = iFlags;
		}

		public void SetMessage(ushort iMessageOffset, byte[] abMessage)
		{
			abMessage.CopyTo(pMessage.abMessageData, iMessageOffset);
		}

		public void SetWord(ushort iWord, ushort iValue)
		{
			// Swaps the bytes so the value lands high byte first: 0x1234 puts 0x12 at iWord and
			// 0x34 at iWord+1.
			iValue = (ushort)((((iValue) >> 8) & 0x00FF) | (((iValue) << 8) & 0xFF00));
			pMessage.abMessageData[iWord] = (byte)((iValue) & 0xFF);
			pMessage.abMessageData[iWord + 1] = (byte)((iValue >> 8) & 0xFF);
		}

		public void SetByte(ushort iWord, ushort iValue)
		{
			pMessage.abMessageData[iWord] = (byte)iValue;
		}

		public byte[] GetMessageData()
		{
			return pMessage.abMessageData;
		}

		public ushort GetMessageID()
		{
			return pMessage.iMessageID;
		}

		public ushort GetMessageFlags()
		{
			return pMessage.iMessageFlags;
		}
	}
}
