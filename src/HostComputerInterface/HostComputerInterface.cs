/*
 * Holds the data carriers for parsing and assembling host-interface messages: small classes that
 * each raise one event, cursor-based lists of parsed actions, reassembly of messages that arrive
 * in pieces, and reply and request objects for recorder commands. Lists are filled with their Add
 * calls and then read back in insertion order by Get calls that advance an internal cursor until
 * they return null. MultiMessage and RCIMultiMessage collect earlier fragments through AddMessage;
 * GetWholeMessage then joins them with the final fragment and rewrites the length header. Recorder
 * replies form an inheritance chain, and most of their fields are set only in the constructor.
 */
namespace HostComputerInterface
{
	using System;
	using System.Net;
	using System.Net.Sockets;


	/// <summary>
	/// Wraps a single event; SendConfMergeAction passes this wrapper as the sender, so handlers see
	/// the wrapper rather than the code that called Send.
	/// </summary>
	[Serializable]
	public class ReplyHCIConfMergeActionEvent
	{
		public void SendConfMergeAction(ReplyHCIConfMergeActionEventArgs e)
		{
			raise_OnConfMergeAction(this, e);
		}

		public event ReplyConfMergeActionHandler OnConfMergeAction;


		/// <summary>
		/// Synchronized locks on this instance, so Send calls from different threads deliver their
		/// events one at a time; handlers run on the calling thread while the lock is held.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnConfMergeAction(object sender, ReplyHCIConfMergeActionEventArgs e)
		{
			if (OnConfMergeAction != null) //check if any subscribers
				OnConfMergeAction(sender, e);    // call event handler
		}
	}

	/// <summary>
	/// Same pattern as the conference merge wrapper, carrying switch status arguments.
	/// </summary>
	[Serializable]
	public class ReplyHCISwitchStatusEvent
	{
		public void SendSwitchStatus(ReplyHCISwitchStatusEventArgs e)
		{
			raise_OnSwitchStatus(this, e);
		}

		public event ReplySwitchStatusHandler OnSwitchStatus;


		/// <summary>
		/// Held under the instance lock like the other raise methods, so a slow handler blocks any
		/// other thread sending through the same wrapper.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnSwitchStatus(object sender, ReplyHCISwitchStatusEventArgs e)
		{
			if (OnSwitchStatus != null) //check if any subscribers
				OnSwitchStatus(sender, e);    // call event handler
		}
	}

	//Simple list
	//for use in parsing
	[Serializable]
	public class ActionList
	{
		/// <summary>
		/// Starts empty with the read cursor at the first item.
		/// </summary>
		public ActionList()
		{
			alActionList = new System.Collections.ArrayList();
			iCount = 0x0000;

		}

		/// <summary>
		/// Stored items in the order they were added; items are never removed, only read past.
		/// </summary>
		private System.Collections.ArrayList alActionList;
		/// <summary>
		/// Index of the next item GetAction will return; ResetCount sets it back to 0 so the list
		/// can be read again.
		/// </summary>
		private UInt16 iCount;

		protected void AddAction(object pAction)
		{
			this.alActionList.Add(pAction);
		}

		/// <summary>
		/// Returns the item under the cursor and moves the cursor on, for example after adding A
		/// and B the calls return A, B, null, null. A stored null cannot be told apart from the end
		/// of the list.
		/// </summary>
		protected Object GetAction()
		{
			Object pAction = null;
			if (iCount < alActionList.Count)
			{
				pAction = alActionList[iCount];
				iCount++;
				return pAction;
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// Counts every stored item whatever the cursor position; the cast keeps only the low 16
		/// bits of the count.
		/// </summary>
		protected UInt16 ActionCount()
		{
			return (UInt16)alActionList.Count;
		}

		public void ResetCount()
		{
			iCount = 0;
		}

	}

	//This class adds the Action ID
	[Serializable]
	public class ActionActionList : ActionList
	{
		protected UInt16 iActionID;

		public UInt16 GetActionID()
		{
			return iActionID;
		}

		/// <summary>
		/// new re-exposes the protected base method as public; the base implementation and its
		/// shared cursor are still used.
		/// </summary>
		public new Object GetAction()
		{
			return base.GetAction();
		}

		public new UInt16 ActionCount()
		{
			return base.ActionCount();
		}

	}

	//Actionlist for CrosspointActions
	[Serializable]
	public class XPointActionList : ActionActionList
	{
		public void AddXPoint(CrosspointAction pXPointAction)
		{
			base.AddAction(pXPointAction);
		}

		public CrosspointAction GetXPoint()
		{
			// as gives null both when the list is exhausted and when the next item is not a
			// CrosspointAction.
			return base.GetAction() as CrosspointAction;
		}

	}

	//Actionlist for GPIO/SFO Actions
	[Serializable]
	public class GPIO_SFOActionList : ActionActionList
	{
		public void AddGPIO_SFO(GPIO_SFOAction pGPIOAction)
		{
			base.AddAction(pGPIOAction);
		}

		public GPIO_SFOAction GetGPIO_SFO()
		{
			// Returns null at the end of the list or when the item is of another type, as in the
			// other typed lists.
			return base.GetAction() as GPIO_SFOAction;
		}

	}

	//Actionlist for Conference Actions
	[Serializable]
	public class ConferenceActionList : ActionActionList
	{
		public void AddConference(HCIConfControlAction iConfAction)
		{
			base.AddAction(iConfAction);
		}

		public HCIConfControlAction GetConference()
		{
			return base.GetAction() as HCIConfControlAction;
		}

	}


	//Actionlist for a XPointAction
	//iDestPort is destination port number
	//all levels are actually sources,
	//and thus the name has changed from
	//destionations to XPointLevelActions
	[Serializable]
	public class XPointLevelActions : ActionList
	{
		/// <summary>
		/// Port this set of levels is routed to; kept apart from the level list and unaffected by
		/// the cursor.
		/// </summary>
		UInt16 iDestPort;

		public void SetDestinationPort(UInt16 iPort)
		{
			iDestPort = iPort;
		}

		public void AddXPointLevel(Level pLevel)
		{
			base.AddAction(pLevel);
		}

		public Level GetXPointLevel()
		{
			return base.GetAction() as Level;
		}

		public UInt16 GetDestinationPort()
		{
			return iDestPort;
		}

		/// <summary>
		/// Total number of levels added, not the number still unread.
		/// </summary>
		public UInt16 GetLevelCount()
		{
			return base.ActionCount();
		}
	}

	//Actionlist for a LevelAction
	//Input Level actions
	[Serializable]
	public class LevelActionList : ActionList
	{
		public UInt16 LevelActionCount()
		{
			return base.ActionCount();
		}

		public void AddLevel(InputLevel pLevel)
		{
			this.AddAction(pLevel);
		}

		/// <summary>
		/// Reads entries back as Level through the shared cursor; null marks the end.
		/// </summary>
		public Level GetLevel()
		{
			return base.GetAction() as Level;
		}
	}

	//Actionlist for RemoteKeyActionList
	[Serializable]
	public class RemoteKeyActionList : ActionList
	{
		public void AddRemoteKeyAction(RemoteKeyAction pKeyAction)
		{
			base.AddAction(pKeyAction);
		}

		public RemoteKeyAction GetRemoteKeyAction()
		{
			return base.GetAction() as RemoteKeyAction;
		}

		public UInt16 GetRemoteActionCount()
		{
			// Reports all stored key actions, including any already read.
			return base.ActionCount();
		}
	}

	//Actionlist for Ports
	[Serializable]
	public class PortActionList : ActionList
	{
		public void AddPort(Port pPort)
		{
			base.AddAction(pPort);
		}

		public Port GetPort()
		{
			return base.GetAction() as Port;
		}

		/// <summary>
		/// Total ports added, independent of how far GetPort has advanced.
		/// </summary>
		public UInt16 GetPortCount()
		{
			return base.ActionCount();
		}
	}

	//don't worry about making a constructed message more efficient
	//only important for receipt
	[Serializable]
	public class MultiMessage
	{
		//ctr
		public MultiMessage()
		{
			// Holds the earlier fragments of a message in arrival order, each as its own byte
			// array.
			alMultiMessage = new System.Collections.ArrayList();
		}

		//member vars
		protected System.Collections.ArrayList alMultiMessage;

		//methods
		public void AddMessage(byte[] abMessageData, UInt16 iLength)
		{
			// Copies the first iLength bytes into a fresh array, so a buffer the caller reuses
			// does not change the stored fragment; Array.Copy throws if iLength exceeds the source
			// length.
			byte[] abInnerMessage = null;
			abInnerMessage = new byte[iLength];
			abInnerMessage.Initialize();
			Array.Copy(abMessageData, 0, abInnerMessage, 0, iLength);
			alMultiMessage.Add(abInnerMessage);
		}

		/// <summary>
		/// Expects at least one fragment from AddMessage, since the first stored fragment supplies
		/// the header that is kept. Every piece starts with a 2-byte big-endian length; later
		/// headers are dropped and their length values are summed into the kept one. For example,
		/// stored fragments of 10 and 8 bytes with header values 8 and 6, plus a final 5-byte piece
		/// with value 3, give 10+8+5-4 = 19 bytes, and the header becomes 8+6+3 = 17. All lengths
		/// are UInt16, so totals must stay below 65536.
		/// </summary>
		public byte[] GetWholeMessage(byte[] abMessage2)
		{
			//need Length
			//Message 2 should always be a complete message
			// if byte len not indicated
			// cause exception
			UInt16 i = 0, iLen = 0, j;
			byte[] Message1 = null;
			byte[] Messages = null;

			//determine the whole length
			i = 0;
			// Sums the raw sizes of the stored fragments, headers included.
			while (i < (UInt16)alMultiMessage.Count)
			{
				object pData = alMultiMessage[i++];
				iLen += (UInt16)(pData as Byte[]).GetLength(0);
			}

			//determine length of last piece of message...
			iLen += (UInt16)abMessage2.GetLength(0);

			//remove length of first two headers...
			iLen -= (UInt16)(alMultiMessage.Count * 2);

			//allocate length of complete message
			Messages = new byte[iLen];
			Messages.Initialize();
			//now put array together...
			i = 0;
			j = 0;
			UInt16 iTotal = 0;
			while (i < alMultiMessage.Count)
			{
				Message1 = alMultiMessage[i] as Byte[];
				// The first fragment's header value counts too, even though its bytes are copied
				// unchanged.
				iTotal += (UInt16)((Message1[0] << 8) + Message1[1]);
				// The first fragment (i == 0) is copied whole with its header; each later one
				// skips its 2 header bytes so the data runs on without gaps.
				Array.Copy(Message1, ((i > 0) ? 2 : 0), Messages, j, Message1.GetLength(0) - ((i > 0) ? 2 : 0));
				j += (UInt16)(Message1.GetLength(0) - ((i > 0) ? 2 : 0));
				i++;
			}

			//copy in last part of message
			iTotal += (UInt16)((abMessage2[0] << 8) + abMessage2[1]);

			// The final piece also loses its 2-byte header and fills exactly the remaining space,
			// so it must be at least 2 bytes long.
			Array.Copy(abMessage2, 2, Messages, j, abMessage2.GetLength(0) - 2);

			//write length back in
			Messages[0] = (byte)((iTotal & 0xff00) >> 8);
			Messages[1] = (byte)(iTotal & 0xff);
			return Messages;
		}
	}


	//don't worry about making a constructed message more efficient
	//only important for receipt
	[Serializable]
	public class RCIMultiMessage : MultiMessage
	{
		//methods
		public new byte[] GetWholeMessage(byte[] abMessage2)
		{
			//need Length
			//Message 2 should always be a complete message
			// if byte len not indicated
			// cause exception
			UInt16 i = 0, j;
			byte[] Message1 = null;
			byte[] Messages = null;
			//determine the whole length
			i = 0;
			UInt16 iMessLen, iTotalLen = 0;
			// Bytes 4 and 5 of the final piece are read in both branches, so it must be at least 6
			// bytes long even when the recorder branch is not taken.
			iMessLen = (UInt16)((abMessage2[4] << 8) + abMessage2[5]);

			while (i < alMultiMessage.Count)
			{
				object pData = alMultiMessage[i++];
				iTotalLen += (UInt16)((pData as Byte[]).GetLength(0));
			}


			// A final piece whose first two bytes equal 0x0f takes the recorder layout with a
			// 6-byte header: only iMessLen data bytes are counted from it, and any bytes past that
			// are dropped. Otherwise the 4-byte layout is used and the whole final piece is
			// counted.
			if ((abMessage2[0] << 8) + abMessage2[1] == 0x0f)
			{
				//In recorder command...
				//we must do things differently
				//determine length of last piece of message...
				iTotalLen += (UInt16)(iMessLen + 6);
				//remove length of first two headers...
				iTotalLen -= (UInt16)(alMultiMessage.Count * 6);
			}
			else
			{
				//determine length of last piece of message...
				iTotalLen += (UInt16)abMessage2.GetLength(0);
				//remove length of first two headers...
				iTotalLen -= (UInt16)(alMultiMessage.Count * 4);
			}

			//allocate length of complete message
			Messages = new byte[iTotalLen];
			Messages.Initialize();

			//now put array together...
			i = j = 0;
			// Running total of the length fields in bytes 2-3; only pieces using the 4-byte layout
			// add to it.
			UInt16 iDataLen = 0;

			while (i < alMultiMessage.Count)
			{
				Message1 = alMultiMessage[i] as Byte[];

				//recorder command... ignore ext. hader...
				if ((Message1[0] << 8) + Message1[1] == 0x0f)
				{
					Array.Copy(Message1, ((i > 0) ? 6 : 0), Messages, j, Message1.GetLength(0) - ((i > 0) ? 6 : 0));
					j += (UInt16)(Message1.GetLength(0) - ((i > 0) ? 6 : 0));
				}
				else
				{
					// Bytes 2 and 3 hold this piece's data length, big-endian.
					iDataLen += (UInt16)((Message1[2] << 8) + Message1[3]);
					Array.Copy(Message1, ((i > 0) ? 4 : 0), Messages, j, Message1.GetLength(0) - ((i > 0) ? 4 : 0));
					j += (UInt16)(Message1.GetLength(0) - ((i > 0) ? 4 : 0));
				}
				i++;
			}


			//recorder command... ignore ext. hader...
			if ((Messages[0] << 8) + Messages[1] == 0x000f)
			{
				//For recorders
				//Copy in inline data...
				Array.Copy(abMessage2, 6, Messages, j, iMessLen);
				//put the message length back in, less the 6-byte header.
				j += iMessLen;
				// In the recorder layout the length is recomputed from the bytes written rather
				// than summed. For example, a 20-byte first fragment and a final piece with
				// iMessLen 10 give 30 bytes, and bytes 4-5 become 24.
				Messages[4] = (byte)(((j - 6) & 0xff00) >> 8);
				Messages[5] = (byte)((j - 6) & 0xff);
			}
			else
			{
				//copy in last part of message
				iDataLen += (UInt16)((abMessage2[2] << 8) + abMessage2[3]);
				// For example, a stored 12-byte fragment with length value 8 and a final 9-byte
				// piece with value 5 give 12+9-4 = 17 bytes, and bytes 2-3 become 13.
				Array.Copy(abMessage2, 4, Messages, j, abMessage2.GetLength(0) - 4);
				//write length back in
				Messages[2] = (byte)((iDataLen & 0xff00) >> 8);
				Messages[3] = (byte)(iDataLen & 0xff);
			}

			return Messages;
		}
	}



	[Serializable]
	public class LoginAction
	{
		/// <summary>
		/// Starts with no roles and the role cursor at the beginning.
		/// </summary>
		public LoginAction()
		{
			alRoles = new System.Collections.ArrayList();
			iCount = 0;
		}

		private UInt16 iResult;
		private UInt16 iPortNo;
		private UInt16 iUserNo;
		System.Collections.ArrayList alRoles;
		/// <summary>
		/// Index of the next role GetRole returns; there is no reset, so roles can be read only
		/// once per instance.
		/// </summary>
		UInt16 iCount;

		public UInt16 LoginResult
		{
			get
			{
				return iResult;
			}

			set
			{
				iResult = value;
			}
		}
		public UInt16 PortNo
		{
			get
			{
				return iPortNo;
			}

			set
			{
				iPortNo = value;
			}
		}
		public UInt16 UserNo
		{
			get
			{
				return iUserNo;
			}

			set
			{
				iUserNo = value;
			}
		}
		public UInt16 Count
		{
			get
			{
				// Number of roles stored, regardless of how many have been read.
				return (UInt16)(this.alRoles.Count);
			}
		}

		public void AddRole(UInt16 i)
		{
			// Roles are stored boxed as UInt16, which the unboxing cast in GetRole depends on.
			this.alRoles.Add(i);
		}

		/// <summary>
		/// Returns 0 once every role has been read, so a stored role of 0 looks the same as the end
		/// of the list.
		/// </summary>
		public UInt16 GetRole()
		{
			if (iCount < alRoles.Count)
			{
				return (UInt16)(alRoles[iCount++]);
			}
			else
			{
				return 0;
			}
		}
	}

	[Serializable]
	public class RecorderReply
	{
		private byte iSubID;
		private byte iSubSubID;
		private bool bUpdate;

		public RecorderReply()
		{
		}

		/// <summary>
		/// The msgID argument is stored in iSubID and exposed as RecorderMsgID; subID goes to
		/// iSubSubID and is exposed as RecorderSubID.
		/// </summary>
		public RecorderReply(byte msgID, byte subID)
		{
			this.iSubID = msgID;
			this.iSubSubID = subID;
			this.bUpdate = false;
		}

		/// <summary>
		/// MarshalAs U1 makes the flag cross an interop boundary as a single byte.
		/// </summary>
		public RecorderReply(byte msgID, byte subID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool update)
		{
			this.iSubID = msgID;
			this.iSubSubID = subID;
			this.bUpdate = update;
		}

		public byte RecorderMsgID
		{
			get
			{
				return iSubID;
			}
		}

		public byte RecorderSubID
		{
			get
			{
				return iSubSubID;
			}
		}

		public bool IsUpdate
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return bUpdate;
			}
		}
	}

	[Serializable]
	public class RecorderSessionReply : RecorderReply
	{
		private UInt16 iID;
		private UInt16 iCondition;

		/// <summary>
		/// Uses the two-argument base constructor, so IsUpdate is always false for session replies
		/// and their subclasses.
		/// </summary>
		public RecorderSessionReply(byte msgID, byte subID, UInt16 id, UInt16 condition) : base(msgID, subID)
		{
			this.iID = id;
			this.iCondition = condition;
		}

		public UInt16 ID
		{
			get
			{
				return iID;
			}
		}

		public UInt16 Condition
		{
			get
			{
				return iCondition;
			}
		}
	}

	[Serializable]
	public class RecorderGroupReply : RecorderSessionReply
	{
		private UInt16[] groupChannels;

		public RecorderGroupReply(byte msgID, byte subID, UInt16 id, UInt16 condition, UInt16[] channels) : base(msgID, subID, id, condition)
		{
			// Keeps the caller's array rather than a copy, so later changes to that array show
			// through this reply.
			this.groupChannels = channels;
		}

		public UInt16 ChannelCount
		{
			get
			{
				// Element 0 of the array is the count; a null or empty array makes this throw.
				return groupChannels[0];
			}
		}

		/// <summary>
		/// IndexerName makes the indexer appear as Channel instead of Item to other .NET languages.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Channel")]
		public UInt16 this[UInt16 pos]
		{
			get
			{
				// Reads raw array positions with no offset, so position 0 returns the same value
				// as ChannelCount; a position past the end throws IndexOutOfRangeException.
				return groupChannels[pos];
			}
		}
	}

	[Serializable]
	public class RecorderRecReply : RecorderSessionReply
	{
		private string dateTime;
		/// <summary>
		/// A separate field from the base class flag: IsUpdate stays false while UpdateFlag returns
		/// the value passed in.
		/// </summary>
		private bool bUpdate;

		public RecorderRecReply(byte msgID, byte subID, UInt16 id, UInt16 condition, string dateTime, bool update) : base(msgID, subID, id, condition)
		{
			this.dateTime = dateTime;
			this.bUpdate = update;
		}

		public string DateTime
		{
			get
			{
				return dateTime;
			}
		}

		public bool UpdateFlag
		{
			[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return bUpdate;
			}
		}
	}

	[Serializable]
	public class RecorderStatusReply : RecorderSessionReply
	{
		private UInt32 iStartPoint;
		private UInt32 iDuration;
		/// <summary>
		/// As in RecorderRecReply, this shadows the base flag, so use UpdateFlag rather than
		/// IsUpdate to read it.
		/// </summary>
		private bool bUpdate;

		public RecorderStatusReply(byte msgID, byte subID, UInt16 id, UInt16 condition, UInt32 startPoint, UInt32 duration, bool update) : base(msgID, subID, id, condition)
		{
			this.iStartPoint = startPoint;
			this.iDuration = duration;
			this.bUpdate = update;
		}

		public UInt32 StartPoint
		{
			get
			{
				return iStartPoint;
			}
		}

		public UInt32 Duration
		{
			get
			{
				return iDuration;
			}
		}

		public bool UpdateFlag
		{
			[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return bUpdate;
			}
		}
	}

	[Serializable]
	public class RecorderChannelInitReply : RecorderReply
	{
		private byte iPCCardNo;
		private byte iPort;
		private byte iSlot;
		private byte iDirection;
		private UInt16 iChannel;

		public RecorderChannelInitReply(byte msgID, byte subID, byte card, byte port, byte slot, byte direction, UInt16 channel) : base(msgID, subID)
		{
			this.iPCCardNo = card;
			this.iPort = port;
			this.iSlot = slot;
			this.iDirection = direction;
			this.iChannel = channel;
		}

		public byte PCCard
		{
			get
			{
				return iPCCardNo;
			}
		}

		public byte Port
		{
			get
			{
				return iPort;
			}
		}

		public byte Slot
		{
			get
			{
				return iSlot;
			}
		}

		public byte Direction
		{
			get
			{
				return iDirection;
			}
		}

		public UInt16 Channel
		{
			get
			{
				return iChannel;
			}
		}
	}

	[Serializable]
	public class RecorderChannelReply : RecorderReply
	{
		private UInt16 iChannel;

		public RecorderChannelReply(byte msgID, byte subID, UInt16 channel) : base(msgID, subID)
		{
			this.iChannel = channel;
		}

		public UInt16 Channel
		{
			get
			{
				return iChannel;
			}
		}
	}

	[Serializable]
	public class RecorderRestoreReply : RecorderChannelReply
	{
		private UInt32 iErrorCount;
		private byte iStatus;

		public RecorderRestoreReply(byte msgID, byte subID, UInt16 channel, UInt32 errorCount, byte status) : base(msgID, subID, channel)
		{
			this.iErrorCount = errorCount;
			this.iStatus = status;
		}

		public UInt32 ErrorCount
		{
			get
			{
				return iErrorCount;
			}
		}

		public byte Status
		{
			get
			{
				return iStatus;
			}
		}
	}

	[Serializable]
	public class RecorderErrorReply : RecorderChannelReply
	{
		private byte iErrorType;
		private byte iErrorState;

		public RecorderErrorReply(byte msgID, byte subID, UInt16 channel, byte errorType, byte errorState) : base(msgID, subID, channel)
		{
			this.iErrorType = errorType;
			this.iErrorState = errorState;
		}

		public byte ErrorType
		{
			get
			{
				return iErrorType;
			}
		}

		public byte ErrorState
		{
			get
			{
				return iErrorState;
			}
		}
	}

	[Serializable]
	public class RecChannelStatus
	{
		public RecChannelStatus(byte cardNo, byte portNo, byte slotNo, byte direction, UInt16 channelNo, byte channelState, string recordID)
		{
			card = cardNo;
			port = portNo;
			slot = slotNo;
			dir = direction;
			channel = channelNo;
			state = channelState;
			recID = recordID;
		}
		private byte card;
		private byte port;
		private byte slot;
		private byte dir;
		private byte state;
		private UInt16 channel;
		private string recID;

		public byte Card
		{
			get
			{
				return card;
			}
		}

		public byte Port
		{
			get
			{
				return port;
			}
		}

		public byte Slot
		{
			get
			{
				return slot;
			}
		}

		public byte Direction
		{
			get
			{
				return dir;
			}
		}

		public UInt16 Channel
		{
			get
			{
				return channel;
			}
		}

		public byte State
		{
			get
			{
				return state;
			}
		}

		public string RecID
		{
			get
			{
				return recID;
			}
		}
	}

	[Serializable]
	public class RecorderChannelQueryReply : RecorderReply
	{
		System.Collections.ArrayList channelList;
		/// <summary>
		/// Entry count taken when the reply is built; GetNextChannel uses it only to detect an
		/// empty list.
		/// </summary>
		UInt16 noEntries;
		/// <summary>
		/// Read cursor that starts at 0 and is never reset.
		/// </summary>
		UInt16 currentEntry;

		public RecorderChannelQueryReply(byte msgID, byte subID, System.Collections.ArrayList channels) : base(msgID, subID)
		{
			this.channelList = channels;
			this.noEntries = (UInt16)channels.Count;
		}

		public RecChannelStatus GetNextChannel()
		{
			// Stops once the cursor reaches the live list count; with two entries the calls return
			// entry 0, entry 1, then null every time after.
			if ((noEntries == 0) || (currentEntry + 1 > channelList.Count))
				return null;
			// An entry that is not a RecChannelStatus comes back as null, although the cursor
			// still advances past it.
			return (channelList[currentEntry++] as RecChannelStatus);
		}
	}

	[Serializable]
	public class RecorderQueryReply : RecorderSessionReply
	{
		private string sUsername;

		public RecorderQueryReply(byte msgID, byte subID, UInt16 id, UInt16 condition, string username) : base(msgID, subID, id, condition)
		{
			this.sUsername = username;
		}

		public string Username
		{
			get
			{
				return sUsername;
			}

			set
			{
				sUsername = value;
			}
		}
	}

	[Serializable]
	public class RecorderSwitchReply : RecorderReply
	{
		private byte iCard;
		private byte iPort;
		private byte iSlot;
		private byte iCondition;

		public RecorderSwitchReply(byte msgID, byte subID, byte card, byte port, byte slot, byte condition) : base(msgID, subID)
		{
			this.iCard = card;
			this.iPort = port;
			this.iSlot = slot;
			this.iCondition = condition;
		}

		public byte PCCard
		{
			get
			{
				return iCard;
			}

			set
			{
				iCard = value;
			}
		}

		public byte Port
		{
			get
			{
				return iPort;
			}

			set
			{
				iPort = value;
			}
		}

		public byte Slot
		{
			get
			{
				return iSlot;
			}

			set
			{
				iSlot = value;
			}
		}
	}

	[Serializable]
	public class RecorderTextReply : RecorderReply
	{
		private UInt16 iClass;
		private UInt16 iCode;
		private UInt32 iReserved;
		private string sTextMessage;

		public RecorderTextReply(byte msgID, byte subID, UInt16 textClass, UInt16 code, UInt32 reserved, string text) : base(msgID, subID)
		{
			this.iClass = textClass;
			this.iCode = code;
			this.iReserved = reserved;
			this.sTextMessage = text;
		}

		public UInt16 Class
		{
			get
			{
				return iClass;
			}
		}

		public UInt16 Code
		{
			get
			{
				return iCode;
			}
		}

		public UInt32 Reserved
		{
			get
			{
				return iReserved;
			}
		}

		public string TextMessage
		{
			get
			{
				return sTextMessage;
			}
		}
	}

	[Serializable]
	public class RecorderACLRequest : RecorderReply
	{
		UInt16 iChannel;
		string sMetaData;

		public RecorderACLRequest(byte msgID, byte subID, UInt16 channel, string metaData) : base(msgID, subID)
		{
			this.iChannel = channel;
			this.sMetaData = metaData;
		}

		public UInt16 Channel
		{
			get
			{
				return iChannel;
			}
		}

		public string ACL
		{
			get
			{
				return sMetaData;
			}
		}
	}

	[Serializable]
	public class RecorderChannelSilenceTransition : RecorderReply
	{
		UInt16 iChannel;
		bool bTransition;
		UInt32 position;
		UInt16 msecs;

		public RecorderChannelSilenceTransition(byte msgID, byte subID, UInt16 channel, bool transition, UInt32 position, UInt16 msecs) : base(msgID, subID)
		{
			this.iChannel = channel;
			this.bTransition = transition;
			this.position = position;
			this.msecs = msecs;
		}

		public UInt16 Channel
		{
			get
			{
				return iChannel;
			}
		}


		public bool Transition
		{
			[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return bTransition;
			}
		}

		public UInt32 Position
		{
			get
			{
				return position;
			}
		}

		public UInt16 Msecs
		{
			get
			{
				return msecs;
			}
		}
	}

	[Serializable]
	public class RecorderSession
	{
		private UInt16 iSessionID;
		private string sUsername;

		public UInt16 SessionID
		{
			get
			{
				return iSessionID;
			}

			set
			{
				iSessionID = value;
			}
		}

		public string Username
		{
			get
			{
				return sUsername;
			}

			set
			{
				sUsername = value;
			}
		}
	}

	[Serializable]
	public class RecorderGroup : RecorderSession
	{
		private UInt16 channelCount;
		private UInt16[] channelList;
		private UInt32 startpoint;
		private UInt32 endpoint;
		private UInt16 startMs;
		private UInt16 endMs;
		private bool bLoop;
		private bool bSilence;

		public UInt16 ChannelCount
		{
			get
			{
				return channelCount;
			}

			// Setting the count allocates a new zeroed array and discards any channels already
			// set, so set ChannelCount before calling SetChannel.
			set
			{
				channelCount = value;
				channelList = new UInt16[value];
			}
		}

		public UInt32 StartTime
		{
			get
			{
				return startpoint;
			}

			set
			{
				startpoint = value;
			}
		}

		public UInt16 StartMs
		{
			get
			{
				return startMs;
			}

			set
			{
				startMs = value;
			}
		}

		public UInt32 EndTime
		{
			get
			{
				return endpoint;
			}

			set
			{
				endpoint = value;
			}
		}

		public UInt16 EndMs
		{
			get
			{
				return endMs;
			}

			set
			{
				endMs = value;
			}
		}

		public bool Loop
		{
			[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return bLoop;
			}

			set
			{
				bLoop = value;
			}
		}

		public void SetChannel(UInt16 pos, UInt16 c)
		{
			// Throws NullReferenceException if ChannelCount was never set, and
			// IndexOutOfRangeException if pos is not below it.
			channelList[pos] = c;
		}

		public UInt16 GetChannel(UInt16 pos)
		{
			// Returns 0 for any slot that has not been set since the last ChannelCount assignment.
			return channelList[pos];
		}
	}


	[Serializable]
	public class RecorderChannel : RecorderSession
	{
		private byte iPCCardNo;
		private byte iPort;
		private byte iSlot;
		private byte iDirection;
		private UInt16 iChannel;
		private string sPath;

		public byte PCCard
		{
			get
			{
				return iPCCardNo;
			}

			set
			{
				iPCCardNo = value;
			}
		}

		public byte Port
		{
			get
			{
				return iPort;
			}

			set
			{
				iPort = value;
			}
		}

		public byte Slot
		{
			get
			{
				return iSlot;
			}

			set
			{
				iSlot = value;
			}
		}

		public byte Direction
		{
			get
			{
				return iDirection;
			}

			set
			{
				iDirection = value;
			}
		}

		public UInt16 Channel
		{
			get
			{
				return iChannel;
			}

			set
			{
				iChannel = value;
			}
		}

		public string Path
		{
			get
			{
				return sPath;
			}

			set
			{
				sPath = value;
			}
		}
	}

	[Serializable]
	public class RecorderData : RecorderChannel
	{
		private string sData;

		public string Data
		{
			get
			{
				return sData;
			}

			set
			{
				sData = value;
			}
		}
	}

	[Serializable]
	public class RecorderPath : RecorderChannel
	{
		/// <summary>
		/// A private field separate from RecorderChannel's path, so SubPath and Path hold
		/// independent values.
		/// </summary>
		private string sPath;

		public string SubPath
		{
			get
			{
				return sPath;
			}

			set
			{
				sPath = value;
			}
		}
	}

	[Serializable]
	public class RecorderRecord : RecorderPath
	{
		private UInt16 iThreshold;
		private byte iSilence;
		private byte iEncode;
		private UInt32 iRecordLength;
		private string recordID;

		public UInt16 Threshold
		{
			get
			{
				return iThreshold;
			}

			set
			{
				iThreshold = value;
			}
		}

		public byte Silence
		{
			get
			{
				return iSilence;
			}

			set
			{
				iSilence = value;
			}
		}

		public byte Encode
		{
			get
			{
				return iEncode;
			}

			set
			{
				iEncode = value;
			}
		}

		public UInt32 RecordLength
		{
			get
			{
				return iRecordLength;
			}

			set
			{
				iRecordLength = value;
			}
		}

		public string RecordId
		{
			get
			{
				return recordID;
			}

			set
			{
				recordID = value;
			}
		}
	}

	[Serializable]
	public class RecorderPlay : RecorderPath
	{
		private UInt32 iStartTime;
		private UInt32 iEndTime;
		private UInt16 iStartMs;
		private UInt16 iEndMs;
		private byte iSkipSilence;
		private UInt16 iLoopID;
		private string recordID;

		public byte SkipSilence
		{
			get
			{
				return iSkipSilence;
			}

			set
			{
				iSkipSilence = value;
			}
		}

		/// <summary>
		/// Unlike RecorderGroup.Loop, which is a bool, this holds a 16-bit identifier.
		/// </summary>
		public UInt16 Loop
		{
			get
			{
				return iLoopID;
			}

			set
			{
				iLoopID = value;
			}
		}

		public UInt32 StartTime
		{
			get
			{
				return iStartTime;
			}

			set
			{
				iStartTime = value;
			}
		}

		public UInt16 StartMs
		{
			get
			{
				return iStartMs;
			}

			set
			{
				iStartMs = value;
			}
		}

		public UInt32 EndTime
		{
			get
			{
				return iEndTime;
			}

			set
			{
				iEndTime = value;
			}
		}

		public UInt16 EndMs
		{
			get
			{
				return iEndMs;
			}

			set
			{
				iEndMs = value;
			}
		}

		public string RecorderId
		{
			get
			{
				return recordID;
			}

			set
			{
				recordID = value;
			}
		}
	}

	// Message specific event args class	
	[Serializable]
	public class RCIEventArgs : EventArgs
	{
		private string sIPAddress;
		private UInt16 iMessageID;
		/// <summary>
		/// Protected so that subclasses can keep their own counter; it is not exposed outside the
		/// hierarchy.
		/// </summary>
		private UInt16 iCount;
		/// <summary>
		/// May hold any RecorderReply subclass; consumers must test the runtime type before reading
		/// fields specific to a subclass.
		/// </summary>
		protected RecorderReply pRecorderReply;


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

		public string IPAddress
		{
			get
			{
				return sIPAddress;
			}

			set
			{
				sIPAddress = value;
			}
		}

		public UInt16 MessageID
		{
			get
			{
				return iMessageID;
			}

			set
			{
				iMessageID = value;
			}
		}

		public RecorderReply GetRecorderReply()
		{
			return pRecorderReply;
		}

		public void SetRecorderReply(RecorderReply pReply)
		{
			pRecorderReply = pReply;
		}
	}


	[Serializable]
	public class ReplyLogonEvent
	{
		/// <summary>
		/// Same wrapper pattern: the Send method raises the event with this instance as the sender.
		/// </summary>
		public void SendLogonReply(ReplyRCILogonEventArgs e)
		{
			raise_OnReplyLogon(this, e);
		}

		public event ReplyLogonHandler OnReplyLogon;


		/// <summary>
		/// Runs under the instance lock, so concurrent logon replies reach handlers one after
		/// another.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyLogon(object sender, ReplyRCILogonEventArgs e)
		{
			if (OnReplyLogon != null) //check if any subscribers
				OnReplyLogon(sender, e);    // call event handler
		}

	}


	[Serializable]
	public class ReplyLogoffEvent
	{
		public void SendLogoffReply(ReplyRCILogoffEventArgs e)
		{
			raise_OnReplyLogoff(this, e);
		}

		public event ReplyLogoffHandler OnReplyLogoff;


		/// <summary>
		/// Locked on the instance like the other raise methods; nothing happens when there are no
		/// subscribers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyLogoff(object sender, ReplyRCILogoffEventArgs e)
		{
			if (OnReplyLogoff != null) //check if any subscribers
				OnReplyLogoff(sender, e);    // call event handler
		}

	}


	[Serializable]
	public class ReplyChannelInitEvent
	{
		public void SendChannelInitReply(ReplyRCIChannelInitEventArgs e)
		{
			raise_OnReplyChannelInit(this, e);
		}

		public event ReplyChannelInitHandler OnReplyChannelInit;


		/// <summary>
		/// Handlers run synchronously on the sending thread while the instance lock is held.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyChannelInit(object sender, ReplyRCIChannelInitEventArgs e)
		{
			if (OnReplyChannelInit != null) //check if any subscribers
				OnReplyChannelInit(sender, e);    // call event handler
		}
	}

	[Serializable]
	public class ReplyChannelReleaseEvent
	{
		public void SendChannelReleaseReply(ReplyRCIChannelReleaseEventArgs e)
		{
			raise_OnReplyChannelRelease(this, e);
		}

		public event ReplyChannelReleaseHandler OnReplyChannelRelease;


		/// <summary>
		/// Same locking rule as the other wrappers: one channel-release delivery at a time for each
		/// instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnReplyChannelRelease(object sender, ReplyRCIChannelReleaseEventArgs e)
		{
			if (OnReplyChannelRelease != null) //check if any subscribers
				OnReplyChannelRelease(sender, e);    // call event handler
		}
	}
}
