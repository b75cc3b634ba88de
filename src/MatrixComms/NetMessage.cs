/*
 * Builds and parses network messages on top of Message; its length field holds the data length
 * plus the 16-byte header, byte-swapped. Setters write words or bytes at fixed data offsets, and
 * several share offsets 0, 2 or 4, so the last one written wins. ToDataram flattens the message
 * for sending and ToNetMessage refills it from received bytes.
 */
using System;
using System.Text;

namespace MatrixComms
{
	// Class for normal Network message (2 bytes - Count, n x Groups(128), Level & Dest(2))
	// - utilizes Users as part of the Groups.
	[Serializable]
	public class NetMessage : Message
	{
		public void SetMessageLength(UInt16 iLength)
		{
			// Example: length 10 is stored as 26 with its bytes swapped, i.e. 0x1A00.
			pMessage.iMessageLength = (UInt16)((((iLength + 16) >> 8) & 0x00FF) | (((iLength + 16) << 8) & 0xFF00));
		}

		// we have to convert our struct into a Dataram to send.
		public override byte[] ToDataram()
		{
			byte[] pData = null;

			// Undoes the swap; the 16 header bytes are then dropped, so a stored 26 yields a
			// 12-byte array of ID, flags and 10 data bytes.
			ushort iLength = (ushort)(((pMessage.iMessageLength >> 8) & 0x00FF) | ((pMessage.iMessageLength << 8) & 0xFF00));

			// array size -16 (MessageStruct size) + 2 (Message ID & Flags) 
			// this also represents the length of the valid data in the Data section of the message. 
			pData = new byte[iLength - 16 + 2];
			pData.Initialize();
			pData[0] = (byte)pMessage.iMessageID;
			pData[1] = (byte)pMessage.iMessageFlags;
			System.Array.Copy(pMessage.abMessageData, 0, pData, 2, iLength - 16);

			return pData;
		}

		public override UInt16 ToNetMessage(byte[] aMessage)
		{
			// Rejects null, input shorter than 2 bytes, or more than 834 data bytes by returning
			// 0, which MatrixConnection.Receive treats as no data.
			if (aMessage == null || aMessage.GetLength(0) < 2 || aMessage.GetLength(0) - 2 > pMessage.abMessageData.GetLength(0))
			{
				return 0;
			}

			ushort iLength = (ushort)(aMessage.GetLength(0) - 7 + 5);
			pMessage.iMessageLength = (UInt16)((((iLength + 16) >> 8) & 0x00FF) | (((iLength + 16) << 8) & 0xFF00));

			pMessage.iMessageID = aMessage[0];
			pMessage.iMessageFlags = aMessage[1];
			// Clears the buffer first so bytes left from a longer earlier message do not survive
			// behind shorter data.
			System.Array.Clear(pMessage.abMessageData, 0, pMessage.abMessageData.GetLength(0));
			System.Array.Copy(aMessage, 2, pMessage.abMessageData, 0, iLength);

			return iLength;
		}

		public void SetCount(UInt16 iCount)
		{
			SetWord(0, iCount);
		}

		public void SetMessageType1(byte[] abMessage)
		{
			SetMessage(2, abMessage);
		}

		public void SetMessageType2(byte[] abMessage)
		{
			SetMessage(4, abMessage);
		}

		public void SetActionType(UInt16 iActionType)
		{
			SetWord(0, iActionType);
		}

		// Specific Network messages
		public void SetFileType(UInt16 iFileType)
		{
			SetWord(0, iFileType);
		}

		public void SetConferenceNumber(UInt16 iConferenceNumber)
		{
			SetWord(0, iConferenceNumber);
		}

		// for reset Type & Card
		public void SetResetType(byte bResetType)
		{
			SetByte(0, bResetType);
		}

		public void SetDestPort(UInt16 iDestPort)
		{
			SetWord(2, iDestPort);
		}

		public void SetCardNumber(UInt16 iCardNumber)
		{
			SetWord(0, iCardNumber);
		}

		public void SetLoginAction(UInt16 iAction)
		{
			SetWord(0, iAction);
		}

		public void SetPowerUpAction(byte iPowerState)
		{
			SetByte(0, iPowerState);

		}

		public void SetPortNo(UInt16 i)
		{
			SetWord(2, i);
		}

		public void SetUserNo(UInt16 i)
		{
			SetWord(4, i);
		}

		public void SetRoleCount(UInt16 i)
		{
			SetWord(6, i);
		}

		public void SetHardwareType(byte b)
		{
			SetByte(0, b);
		}

		public void SetConferenceAction(UInt16 i)
		{
			SetWord(2, i);
		}

		public void SetPortCount(UInt16 i)
		{
			SetWord(4, i);
		}

		public void SetConfActionPort(UInt16 i, UInt16 p)
		{
			// List entries are words starting at offset 6, so entry 2 lands at offset 10.
			SetWord((ushort)(i * 2 + 6), p);
		}

		public void SetMergeGroup(byte b)
		{
			SetByte(0, b);
		}

		public void SetConfCount(UInt16 i)
		{
			SetWord(1, i);
		}

		public void SetMergeConf(UInt16 i, UInt16 c)
		{
			// Entries start at byte 3, after the one-byte merge group and the count word at offset
			// 1; entry 1 lands at offset 5.
			SetWord((ushort)(i * 2 + 3), c);
		}

		public void SetMatrixModeRequest(byte b)
		{
			SetByte(0, b);
		}

		public void SetSysMessageId(UInt16 i)
		{
			SetWord(0, i);
		}

		public void SetSysMessageParam(UInt16 i, UInt16 p)
		{
			SetWord((ushort)(i * 2 + 2), p);
		}

		// GET
		public UInt16 GetMessageLength()
		{
			return (UInt16)((((pMessage.iMessageLength) >> 8) & 0x00FF) | (((pMessage.iMessageLength) << 8) & 0xFF00));
		}

		public string GetMessageStr()
		{
			UInt16 i;
			StringBuilder sStr = null;

			sStr = new StringBuilder(834);
			// Stops at the decoded length or the end of the 834-byte buffer, whichever comes
			// first, appending each byte as one character.
			for (i = 0; i < (UInt16)((((pMessage.iMessageLength) >> 8) & 0x00FF) | (((pMessage.iMessageLength) << 8) & 0xFF00)) && i < pMessage.abMessageData.GetLength(0); i++)
			{
				sStr.Append(Convert.ToChar(pMessage.abMessageData[i]));
			}

			return sStr.ToString();
		}

		public MessageStruct GetMessage()
		{
			return pMessage;
		}

		public void SetRawMessage(MessageStruct mStruct)
		{
			pMessage = mStruct;
		}
	}
}
