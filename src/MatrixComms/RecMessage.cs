/*
 * Handles recorder-local messages whose length field holds the plain data length, unlike
 * NetMessage's swapped value plus 16. Data byte 0 holds the multi value, byte 1 the sub-ID, byte 2
 * whichever record, play, status, switch, dual or group ID was set last, and byte 3 the dual
 * state.
 */
using System;

// Messages internal to the Audio Recorder only. ie. No network messages / control
namespace MatrixComms
{
	[Serializable]
	public class RecMessage : Message
	{
		public void SetMultiMessage(ushort iMulti)
		{
			SetByte(0, iMulti);
		}

		public void SetMessageSubID(ushort iSubID)
		{
			SetByte(1, iSubID);
		}

		public void SetMessageLength(ushort iLength)
		{
			pMessage.iMessageLength = iLength;
		}

		public void SetRecordMessageID(byte iRecID)
		{
			SetByte(2, iRecID);
		}

		public void SetPlayMessageID(byte iPlayID)
		{
			SetByte(2, iPlayID);
		}

		public void SetStatusMessageID(byte iStatusID)
		{
			SetByte(2, iStatusID);
		}

		public void SetSwitchMessageID(byte iSwitchID)
		{
			SetByte(2, iSwitchID);
		}

		public void SetDualMessageID(byte iDualID)
		{
			SetByte(2, iDualID);
		}

		public void SetDualState(byte iDualState)
		{
			SetByte(3, iDualState);
		}

		public void SetGroupMessageID(byte iGroupID)
		{
			SetByte(2, iGroupID);
		}

		// we have to convert our struct into a Dataram to send.
		public override byte[] ToDataram()
		{
			byte[] pData = null;

			ushort iLength = pMessage.iMessageLength;

			// Two header bytes plus the data: length 3 gives a 5-byte array of ID, flags and data
			// bytes 0 to 2.
			pData = new byte[iLength + 2];
			pData.Initialize();
			// array size (Message ID & Flags + Message Length) 
			pData[0] = (byte)pMessage.iMessageID;
			pData[1] = (byte)pMessage.iMessageFlags;
			System.Array.Copy(pMessage.abMessageData, 0, pData, 2, iLength);

			return pData;
		}

		public override UInt16 ToNetMessage(byte[] aMessage)
		{
			// Returns 0 for null, input under 2 bytes or over 836 bytes, leaving the message
			// unchanged.
			if (aMessage == null || aMessage.GetLength(0) < 2 || aMessage.GetLength(0) - 2 > pMessage.abMessageData.GetLength(0))
			{
				return 0;
			}

			ushort iLength = (ushort)(aMessage.GetLength(0) - 2);

			pMessage.iMessageLength = iLength;
			pMessage.iMessageID = aMessage[0];
			pMessage.iMessageFlags = aMessage[1];
			System.Array.Clear(pMessage.abMessageData, 0, pMessage.abMessageData.GetLength(0));
			System.Array.Copy(aMessage, 2, pMessage.abMessageData, 0, iLength);

			return iLength;
		}

		public byte GetMessageSubID()
		{
			// Reads the byte that SetMessageSubID writes.
			return pMessage.abMessageData[1];
		}
	}
}
