/*
 * Builds binary request messages for a recorder, sends them over a MatrixComms connection, and
 * lets callers subscribe to reply events. Connect stores the ports and address, opens the port
 * through the base class, waits one second, and then starts the receive thread. Disconnect closes
 * the port only when the stored connect state is 0. Each Request method builds a new RecMessage
 * with message ID 0x0096 and chooses the operation with a sub ID; record, play, status, switch,
 * group and redundancy requests also set a second-level ID. It then packs its fields high byte
 * first into a payload, sets the length, passes the message to base.Send, and returns 0 without
 * checking any result. The Attach methods add caller handlers to the reply event objects held in
 * fields.
 */
#pragma warning disable 1591

using System;
using System.Threading;

namespace HostComputerInterface
{
    [System.Serializable()]
    public partial class RCI : MatrixComms.MatrixConnection
    {
        private System.Threading.Thread recieveThread;
        
        private System.Threading.ThreadStart recieveThreadStart;
        
        private uint iIPAddress;
        
        /// <summary>
        /// Holds the value PortConnect returned, or -1 after Disconnect. Disconnect treats 0 as
        /// connected. Because an int field starts at 0, a Disconnect before any Connect still calls
        /// PortDisconnect.
        /// </summary>
        private int iConnectState;

        /// <summary>
        /// These are the reply event objects. Each Attach method below adds a handler to one of
        /// them with +=, so the matching field must already hold an instance when that method is
        /// called, or the call throws NullReferenceException.
        /// </summary>
        private ReplyLogonEvent pReplyLogonEvent;

        private ReplyLogoffEvent pReplyLogoffEvent;

        private ReplyChannelInitEvent pReplyChannelInitEvent;

        private ReplyChannelReleaseEvent pReplyChannelReleaseEvent;

        private ReplyAudioInitEvent pReplyAudioInitEvent;

        private ReplyRecordEvent pReplyRecordEvent;

        private ReplyPlayEvent pReplyPlayEvent;

        private ReplyStatusEvent pReplyStatusEvent;

        private ReplySwitchEvent pReplySwitchEvent;

        private ReplyDualEvent pReplyDualEvent;

        private ReplyQueryEvent pReplyQueryEvent;

        private ReplyTextEvent pReplyTextEvent;

        private ReplyMetaEvent pReplyMetaEvent;

        private ReplyGroupEvent pReplyGroupEvent;

        private ReplyRecorderStatusEvent pReplyRecorderStatusEvent;

        private ReplyRecorderConnectionEvent pReplyRecorderConnectionEvent;

        private ReplyRecorderDisconnectionEvent pReplyRecorderDisconnectionEvent;

        private RequestRecorderACLChangeEvent pRequestRecorderACLChangeEvent;

        private ReplyRecorderSanEvent pReplyRecorderSanEvent;

        private ReplyRecorderSilenceEvent pReplyRecorderSilenceEvent;

        private ReplyRecorderErrorEvent pReplyRecorderErrorEvent;

        /// <summary>
        /// The host port, CSU port and address string from the most recent Connect call. IPAddress
        /// returns sIP, which is null until Connect runs.
        /// </summary>
        private ushort iHost;
        
        private ushort iCSU;
        
        private string sIP;

        private bool bMultiMetaMessage;
        
        private bool bMultiStatusMessage;

        private HostComputerInterface.RCIMultiMessage pMetaMultiMessage;
        
        private HostComputerInterface.RCIMultiMessage pStatusMultiMessage;

        /// <summary>
        /// Stores the arguments before opening the port, so IPAddress reflects this call even when
        /// PortConnect fails. The receive thread is started whatever PortConnect returned. That
        /// value is stored as the connect state and also returned, so callers must check it
        /// themselves.
        /// </summary>
        public int Connect(ushort iHostPort, ushort iCSUPort, string sIPAddress)
        {
            this.iHost = iHostPort;
            this.iCSU = iCSUPort;
            this.sIP = sIPAddress;
            
            int iState = base.PortConnect(iHostPort, iCSUPort, sIPAddress);

            // Blocks the calling thread for one second between opening the port and starting the
            // receive thread, so every Connect takes at least that long.
            Thread.Sleep(1000);

            this.StartRecieveThread(sIPAddress);

            // The state is recorded only after the receive thread has been started, and Disconnect
            // reads it to decide whether to close the port.
            this.iConnectState = iState;
            
            return iState;
        }
        
        /// <summary>
        /// Calls PortDisconnect only when the connect state is 0, then sets the state to -1, so a
        /// second call skips PortDisconnect. It returns 0 in every case.
        /// </summary>
        public int Disconnect()
        {
            if (this.iConnectState == 0)
            {
                base.PortDisconnect();
            }
            
            this.iConnectState = -1;
            
            return 0;
        }

        /// <summary>
        /// Sub ID 0x0000. The payload is the session ID as two bytes, high byte first, then a
        /// one-byte name length, then one byte per name character (the low 8 bits of each char).
        /// For session 0x0102 and name "op", the payload is 01 02 02 6F 70, five bytes, and the
        /// message length is 7.
        /// </summary>
        public int RequestRecorderConnect(RecorderSession pRecorderSession)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            MessageFormat = new MatrixComms.RecMessage();

            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0000);

            // Three fixed bytes come before the name: two for the session ID and one for the name
            // length, which is a single byte.
            data = new byte[pRecorderSession.Username.Length + 3];
            // A new byte array is already zero-filled, and Initialize has no effect on a byte
            // array. The same applies to every Initialize call below.
            data.Initialize();
            data[0] = (byte)((pRecorderSession.SessionID >> 8) & 0xFF);
            data[1] = (byte)(pRecorderSession.SessionID & 0xFF);
            data[2] = (byte)(pRecorderSession.Username.Length);
            for (byte i = 0; i < pRecorderSession.Username.Length; i++)
            {
                data[i + 3] = (byte)(pRecorderSession.Username[i]);
            }

            // In every request that calls SetMessage, the offset passed to it equals the amount
            // added to the payload length in SetMessageLength. That offset is 2 when only a sub ID
            // is set and 3 when a second-level ID follows it. The length therefore counts those
            // header bytes plus the payload.
            MessageFormat.SetMessage(0x0002, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 2));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x0001 carries only the two-byte session ID. The fixed length 4 is the 2 header
        /// bytes plus the 2 payload bytes.
        /// </summary>
        public int RequestRecorderDisconnect(RecorderSession pRecorderSession)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create disconnection message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0001);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderSession.SessionID >> 8) & 0xFF);
            data[1] = (byte)(pRecorderSession.SessionID & 0xFF);
            MessageFormat.SetMessage(0x0002, data);
            MessageFormat.SetMessageLength(4);

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x0007 with status ID 0x00 asks for the status of a session. Length 5 is 3 header
        /// bytes plus the 2-byte session ID. RequestRecorderChannelStatus uses the same sub ID with
        /// status ID 0x01 and sends a channel number instead.
        /// </summary>
        public int RequestRecorderSessionStatus(RecorderSession pRecorderSession)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create session status message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0007);
            MessageFormat.SetStatusMessageID(0x00);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderSession.SessionID >> 8) & 0xFF);
            data[1] = (byte)(pRecorderSession.SessionID & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength(5);

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x0002. The payload is the card, port, slot and direction bytes, then the session
        /// ID high byte first, then a one-byte path length, then the path characters from offset 7.
        /// A path of "ab" gives a 9-byte payload and a message length of 11.
        /// </summary>
        public int RequestRecorderChannelInit(RecorderChannel pRecorderChannel)
        {
            byte[] data;
            byte i;
            MatrixComms.RecMessage MessageFormat = null;

            data = null;

            //Create channel init message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0002);

            data = new byte[pRecorderChannel.Path.Length + 7];
            data.Initialize();
            data[0] = pRecorderChannel.PCCard;
            data[1] = pRecorderChannel.Port;
            data[2] = pRecorderChannel.Slot;
            data[3] = pRecorderChannel.Direction;
            data[4] = (byte)((pRecorderChannel.SessionID >> 8) & 0xFF);
            data[5] = (byte)(pRecorderChannel.SessionID & 0xFF);
            data[6] = (byte)(pRecorderChannel.Path.Length);
            for (i = 0; i < pRecorderChannel.Path.Length; i++)
            {
                data[i + 7] = (byte)(pRecorderChannel.Path[i]);
            }
            MessageFormat.SetMessage(0x0002, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 2));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x0003 identifies the channel by the two-byte number in RecorderChannel.Channel,
        /// not by the card, port and slot used in channel init.
        /// </summary>
        public int RequestRecorderChannelRelease(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create channel release message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0003);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0002, data);
            MessageFormat.SetMessageLength(4);

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x0005 with record ID 0x00. The start, stop and pause requests below reuse sub ID
        /// 0x0005 with record IDs 0x01, 0x02 and 0x03, and each sends only the two-byte channel
        /// number.
        /// </summary>
        public int RequestRecorderRecordInit(RecorderRecord pRecorderRecord)
        {
            byte[] data;
            byte i;
            MatrixComms.RecMessage MessageFormat = null;

            data = null;

            //Create recorder record init message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0005);
            MessageFormat.SetRecordMessageID(0x00);

            // The payload is eleven fixed bytes, then the sub-path, then the record ID characters.
            // Only the sub-path has a length byte (offset 10); the record ID has no prefix and
            // runs to the end of the payload. A 4-character sub-path and a 6-character record ID
            // give 21 bytes, with the record ID at offsets 15 to 20.
            data = new byte[pRecorderRecord.SubPath.Length + 11 + pRecorderRecord.RecordId.Length];
            data.Initialize();
            data[0] = (byte)((pRecorderRecord.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderRecord.Channel & 0xFF);
            data[2] = (byte)((pRecorderRecord.Threshold >> 8) & 0xFF);
            data[3] = (byte)(pRecorderRecord.Threshold & 0xFF);
            // Silence and encode are one byte each. RecordLength follows as four bytes, most
            // significant first, at offsets 6 to 9.
            data[4] = pRecorderRecord.Silence;
            data[5] = pRecorderRecord.Encode;
            data[6] = (byte)((pRecorderRecord.RecordLength >> 24) & 0xFF);
            data[7] = (byte)((pRecorderRecord.RecordLength >> 16) & 0xFF);
            data[8] = (byte)((pRecorderRecord.RecordLength >> 8) & 0xFF);
            data[9] = (byte)(pRecorderRecord.RecordLength & 0xFF);
            data[10] = (byte)(pRecorderRecord.SubPath.Length);
            for (i = 0; i < pRecorderRecord.SubPath.Length; i++)
            {
                data[i + 11] = (byte)(pRecorderRecord.SubPath[i]);
            }
            // The record ID starts right after the sub-path, at 11 plus the sub-path length.
            byte iMarker = (byte)(pRecorderRecord.SubPath.Length);
            for (i = 0; i < pRecorderRecord.RecordId.Length; i++)
            {
                data[i + iMarker + 11] = (byte)(pRecorderRecord.RecordId[i]);
            }
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Record start differs from stop and pause only in the record ID (0x01). All three send
        /// the channel number and use length 5.
        /// </summary>
        public int RequestRecorderRecordStart(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder record start message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0005);
            MessageFormat.SetRecordMessageID(0x01);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRecorderRecordStop(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder record stop message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0005);
            MessageFormat.SetRecordMessageID(0x02);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRecorderRecordPause(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder record pause message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0005);
            MessageFormat.SetRecordMessageID(0x03);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x0006 with play ID 0x00. Start, stop and pause reuse sub ID 0x0006 with play IDs
        /// 0x01, 0x02 and 0x03 and send only the channel number.
        /// </summary>
        public int RequestRecorderPlayInit(RecorderPlay pRecorderPlay)
        {
            byte[] data;
            byte i;
            MatrixComms.RecMessage MessageFormat = null;

            data = null;

            //Create recorder play init message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0006);
            MessageFormat.SetPlayMessageID(0x00);

            // The payload starts with seventeen fixed bytes: channel (0–1), start time (2–5),
            // start milliseconds (6–7), end time (8–11), end milliseconds (12–13), skip-silence
            // (14), loop (15) and sub-path length (16). The sub-path follows from offset 17, and
            // RecorderId comes right after it with no length byte. A 5-character sub-path and a
            // 4-character id give 26 bytes, with the id at offsets 22 to 25.
            data = new byte[pRecorderPlay.SubPath.Length + 17 + pRecorderPlay.RecorderId.Length];
            data.Initialize();
            data[0] = (byte)((pRecorderPlay.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderPlay.Channel & 0xFF);
            data[2] = (byte)((pRecorderPlay.StartTime >> 24) & 0xFF);
            data[3] = (byte)((pRecorderPlay.StartTime >> 16) & 0xFF);
            data[4] = (byte)((pRecorderPlay.StartTime >> 8) & 0xFF);
            data[5] = (byte)(pRecorderPlay.StartTime & 0xFF);
            data[6] = (byte)((pRecorderPlay.StartMs >> 8) & 0xFF);
            data[7] = (byte)(pRecorderPlay.StartMs & 0xFF);
            data[8] = (byte)((pRecorderPlay.EndTime >> 24) & 0xFF);
            data[9] = (byte)((pRecorderPlay.EndTime >> 16) & 0xFF);
            data[10] = (byte)((pRecorderPlay.EndTime >> 8) & 0xFF);
            data[11] = (byte)(pRecorderPlay.EndTime & 0xFF);
            data[12] = (byte)((pRecorderPlay.EndMs >> 8) & 0xFF);
            data[13] = (byte)(pRecorderPlay.EndMs & 0xFF);
            data[14] = pRecorderPlay.SkipSilence;
            data[15] = (byte)(pRecorderPlay.Loop);
            data[16] = (byte)(pRecorderPlay.SubPath.Length);
            for (i = 0; i < pRecorderPlay.SubPath.Length; i++)
            {
                data[i + 17] = (byte)(pRecorderPlay.SubPath[i]);
            }
            // The recorder id is written starting at 17 plus the sub-path length, directly after
            // the last sub-path byte.
            byte iMarker = (byte)(pRecorderPlay.SubPath.Length);
            for (i = 0; i < pRecorderPlay.RecorderId.Length; i++)
            {
                data[i + iMarker + 17] = (byte)(pRecorderPlay.RecorderId[i]);
            }
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x000D with group ID 0x00. The payload is the session ID, start time and
        /// milliseconds, end time and milliseconds, and a loop byte. Each channel number follows as
        /// two bytes, and the list ends with two zero bytes.
        /// </summary>
        public int RequestRecorderGroupForm(RecorderGroup pRecorderGroup)
        {
            byte[] data;
            byte i;
            MatrixComms.RecMessage MessageFormat = null;

            data = null;

            //Create recorder group form message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x000D);
            MessageFormat.SetGroupMessageID(0x00);

            // The size is 15 fixed bytes, plus 2 per channel, plus a 2-byte zero terminator. With
            // 3 channels the array is 23 bytes, with the channels at 15 to 20 and the zeros at 21
            // and 22.
            data = new byte[pRecorderGroup.ChannelCount * 2 + 17];
            data.Initialize();
            data[0] = (byte)((pRecorderGroup.SessionID >> 8) & 0xFF);
            data[1] = (byte)(pRecorderGroup.SessionID & 0xFF);
            data[2] = (byte)((pRecorderGroup.StartTime >> 24) & 0xFF);
            data[3] = (byte)((pRecorderGroup.StartTime >> 16) & 0xFF);
            data[4] = (byte)((pRecorderGroup.StartTime >> 8) & 0xFF);
            data[5] = (byte)(pRecorderGroup.StartTime & 0xFF);
            data[6] = (byte)((pRecorderGroup.StartMs >> 8) & 0xFF);
            data[7] = (byte)(pRecorderGroup.StartMs & 0xFF);
            data[8] = (byte)((pRecorderGroup.EndTime >> 24) & 0xFF);
            data[9] = (byte)((pRecorderGroup.EndTime >> 16) & 0xFF);
            data[10] = (byte)((pRecorderGroup.EndTime >> 8) & 0xFF);
            data[11] = (byte)(pRecorderGroup.EndTime & 0xFF);
            data[12] = (byte)((pRecorderGroup.EndMs >> 8) & 0xFF);
            data[13] = (byte)(pRecorderGroup.EndMs & 0xFF);
            // The bool Loop is sent as 0x01 for true and 0x00 for false.
            data[14] = (byte)(pRecorderGroup.Loop ? 0x01 : 0x00);
            // This is the write position for the channel list. It advances by two per channel and
            // finishes on the terminator pair.
            byte iMarker = 15;
            //Add channels
            for (i = 0; i < pRecorderGroup.ChannelCount; i++)
            {
                // GetChannel is called twice per channel, once for each byte of its two-byte
                // number, high byte first.
                data[iMarker++] = (byte)((pRecorderGroup.GetChannel(i) >> 8) & 0xFF);
                data[iMarker++] = (byte)(pRecorderGroup.GetChannel(i) & 0xFF);

            }
            // These two bytes are the terminator that the +17 in the array size reserves after the
            // channel list.
            data[iMarker++] = 0x00;
            data[iMarker++] = 0x00;

            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x000D with second-level ID 0x01, set through SetPlayMessageID. It carries the
        /// channel number from the given RecorderChannel, with length 5.
        /// </summary>
        public int RequestRecorderGroupDeform(RecorderChannel pGroupChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder group deform message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x000D);
            MessageFormat.SetPlayMessageID(0x01);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pGroupChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pGroupChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRecorderPlayStart(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder play start message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0006);
            MessageFormat.SetPlayMessageID(0x01);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRecorderPlayStop(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder play stop message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0006);
            MessageFormat.SetPlayMessageID(0x02);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRecorderPlayPause(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder play pause message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0006);
            MessageFormat.SetPlayMessageID(0x03);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x000A identifies a channel by card, port, slot and direction. These are the same
        /// four bytes that open the channel init payload, sent here without a session ID or path.
        /// </summary>
        public int RequestRecorderChannelQuery(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder channel query message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x000A);

            data = new byte[4];
            data.Initialize();
            data[0] = pRecorderChannel.PCCard;
            data[1] = pRecorderChannel.Port;
            data[2] = pRecorderChannel.Slot;
            data[3] = pRecorderChannel.Direction;
            MessageFormat.SetMessage(0x0002, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 2));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Channel status uses status ID 0x01 with the two-byte channel number, giving the same
        /// fixed length 5 as the session status request.
        /// </summary>
        public int RequestRecorderChannelStatus(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder status message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0007);
            MessageFormat.SetStatusMessageID(0x01);

            data = new byte[2];
            data.Initialize();
            data[0] = (byte)((pRecorderChannel.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderChannel.Channel & 0xFF);
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength(5);

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x0008 with switch ID 0x00 for init or 0x01 for status (below). Both send three
        /// bytes: card, port and slot, with no direction byte.
        /// </summary>
        public int RequestRecorderSwitchInit(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder switch init message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0008);
            MessageFormat.SetSwitchMessageID(0x00);

            data = new byte[3];
            data.Initialize();
            data[0] = pRecorderChannel.PCCard;
            data[1] = pRecorderChannel.Port;
            data[2] = pRecorderChannel.Slot;
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRecorderSwitchStatus(RecorderChannel pRecorderChannel)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;

            //Create recorder switch status message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0008);
            MessageFormat.SetSwitchMessageID(0x01);

            data = new byte[3];
            data.Initialize();
            data[0] = pRecorderChannel.PCCard;
            data[1] = pRecorderChannel.Port;
            data[2] = pRecorderChannel.Slot;
            MessageFormat.SetMessage(0x0003, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 3));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Requests with sub ID 0x0009 have no payload array, and the dual ID selects the action:
        /// 0x00 status, 0x01 switch, 0x02 reboot, 0x03 power down, 0x04 uptime, 0x05 partner
        /// address. With no payload, the length is just the 3 header bytes.
        /// </summary>
        public int RequestRedundancyStatus()
        {
            MatrixComms.RecMessage MessageFormat = null;

            //Create redundancy status message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0009);
            MessageFormat.SetDualMessageID(0x00);
            MessageFormat.SetMessageLength(3);

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Writes the address characters one byte each from offset 3, followed by a zero byte, so
        /// the length is the character count plus 4. An 8-character string fills bytes 3 to 10,
        /// puts the zero at 11, and gives length 12.
        /// </summary>
        public int RequestRedundancyPartnerIP(String ipAddr)
        {
            MatrixComms.RecMessage MessageFormat = null;

            //Create redundancy partner message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0009);
            MessageFormat.SetDualMessageID(0x05);
            for (byte x = 0; x < ipAddr.Length; x++)
            {
                MessageFormat.SetByte((ushort)(x + 3), ipAddr[x]);
            }
            MessageFormat.SetByte((ushort)(ipAddr.Length + 3), 0x00);
            MessageFormat.SetMessageLength((ushort)(ipAddr.Length + 4));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// The status byte is set through SetDualState, one byte after the 3 header bytes, which is
        /// why the length is 4.
        /// </summary>
        public int RequestRedundancySwitch(byte status)
        {
            MatrixComms.RecMessage MessageFormat = null;

            //Create redundancy switch global message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0009);
            MessageFormat.SetDualMessageID(0x01);
            MessageFormat.SetDualState(status);
            MessageFormat.SetMessageLength(4);

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRedundancyReboot()
        {
            MatrixComms.RecMessage MessageFormat = null;

            //Create redundancy reboot message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0009);
            MessageFormat.SetDualMessageID(0x02);
            MessageFormat.SetMessageLength(3);

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRedundancyPowerDown()
        {
            MatrixComms.RecMessage MessageFormat = null;

            //Create redundancy power down global message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0009);
            MessageFormat.SetDualMessageID(0x03);
            MessageFormat.SetMessageLength(3);

            base.Send(MessageFormat);

            return 0;
        }

        public int RequestRedundancyUptime()
        {
            MatrixComms.RecMessage MessageFormat = null;

            //Create redundancy uptime global message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x0009);
            MessageFormat.SetDualMessageID(0x04);
            MessageFormat.SetMessageLength(3);

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Sub ID 0x000B with flags 0x0010, the same flag value the meta request uses when
        /// everything fits in one message. The payload is the channel, a two-byte data length, the
        /// data bytes, and then the same length again as a trailer. Ten characters give a 16-byte
        /// payload and a message length of 18.
        /// </summary>
        public int RequestRecorderTextAction(RecorderData pRecorderData)
        {
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;
            // The length is read once as a ushort and used for the array size, the leading length
            // field and the trailer.
            ushort iLength = (ushort)(pRecorderData.Data.Length);

            //Create recorder text message, laid out as a single meta message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0010);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x000B);

            data = new byte[iLength + 6];
            data.Initialize();
            data[0] = (byte)((pRecorderData.Channel >> 8) & 0xFF);
            data[1] = (byte)(pRecorderData.Channel & 0xFF);
            data[2] = (byte)((iLength >> 8) & 0xFF);
            data[3] = (byte)(iLength & 0xFF);
            for (ushort i = 0; i < iLength; i++)
            {
                data[i + 4] = (byte)(pRecorderData.Data[i]);
            }
            data[iLength + 4] = (byte)((iLength >> 8) & 0xFF);
            data[iLength + 5] = (byte)(iLength & 0xFF);
            MessageFormat.SetMessage(0x0002, data);
            MessageFormat.SetMessageLength((ushort)(data.Length + 2));

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Splits the data into chunks of at most 720 characters and sends each one as its own sub
        /// ID 0x000C message. It sleeps after every send. The flags mark each chunk's position:
        /// 0x0010 when one message carries everything, 0x0011 for the first of several, 0x0001 for
        /// a middle chunk and 0x0008 for the last. Every chunk starts with the channel and its own
        /// length, and only the final chunk ends with the total length.
        /// </summary>
        public int RequestRecorderMetaAction(RecorderData pRecorderData)
        {
            ushort iMessageCount;
            MatrixComms.RecMessage MessageFormat = null;
            byte[] data = null;
            ushort iMarker = 0;
            ushort iOffset;
            ushort iLength;

            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0001);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x000C);

            // The chunk count is the number of whole 720s plus one. For 1500 characters that is 2
            // + 1 = 3; for 100 characters it is 1.
            iMessageCount = (ushort)(pRecorderData.Data.Length / 720);
            iMessageCount++;

            // Starts as the full length. It keeps that value only when a single message is sent;
            // otherwise the branches below overwrite it.
            iLength = (ushort)(pRecorderData.Data.Length);

            // Loop for multiple messages
            while (iMessageCount-- != 0)
            {
                // Begin/end status
                iOffset = 2;
                // The count is decremented in the loop test, so inside the body it is the number
                // of chunks still to follow. Any chunk with more after it carries exactly 720
                // characters.
                if (iMessageCount > 0)
                {
                    iLength = 720;
                }

                // iMarker is the index of this chunk's first character, and together with the
                // remaining count it selects the flags. Tracing 1500 characters: chunk one covers
                // 0 to 719 with 0x0011, chunk two covers 720 to 1439 with 0x0001, and chunk three
                // takes the remaining 60 with 0x0008.
                if (iMarker == 0 && iMessageCount > 0)
                {
                    MessageFormat.SetMessageFlags(0x0011);
                    iOffset = 2;
                }
                else if (iMarker == 0 && iMessageCount == 0)
                {
                    MessageFormat.SetMessageFlags(0x0010);
                    iOffset = 2;
                }
                else if (iMarker > 0 && iMessageCount > 0)
                {
                    MessageFormat.SetMessageFlags(0x0001);
                }
                else if (iMarker > 0 && iMessageCount == 0)
                {
                    MessageFormat.SetMessageFlags(0x0008);
                    // The last of several chunks takes whatever is left: 1500 − 1440 = 60 in the
                    // trace above.
                    iLength = (ushort)(pRecorderData.Data.Length - iMarker);
                }

                // Get byte data
                int iLength2;
                // The last chunk needs two extra bytes for the total-length trailer. With 60
                // characters the array is 60 + 2 + 4 = 66 bytes, while a 720-character chunk uses
                // 720 + 2 + 2 = 724.
                if (iMessageCount == 0)
                {
                    iLength2 = (iLength + iOffset + 4);
                }
                else
                {
                    iLength2 = (iLength + iOffset + 2);
                }
                data = new byte[iLength2];
                data.Initialize();

                if (iOffset != 0)
                {
                    data[0] = (byte)((pRecorderData.Channel >> 8) & 0xFF);
                    data[1] = (byte)(pRecorderData.Channel & 0xFF);
                }

                // This chunk's own length, high byte first, placed right after the channel bytes.
                data[iOffset] = (byte)((iLength >> 8) & 0xFF);
                data[iOffset + 1] = (byte)((iLength & 0xFF));

                // Copies characters iMarker through iMarker + iLength − 1 into the payload,
                // starting just after the length field.
                for (ushort i = iMarker; i < (iMarker + iLength); i++)
                {
                    data[iOffset + 2 + (i - iMarker)] = (byte)(pRecorderData.Data[i]);
                }
                if (iMessageCount == 0)
                {
                    // The trailer holds the full data length, not the chunk's length, so in the
                    // 1500 example the last chunk ends with 05 DC.
                    data[iLength + iOffset + 2] = (byte)((pRecorderData.Data.Length >> 8) & 0xFF);
                    data[iLength + iOffset + 3] = (byte)(pRecorderData.Data.Length & 0xFF);
                }
                else
                {
                    // Only chunks that have more to follow advance the start index, by one full
                    // chunk.
                    iMarker += 720;
                }
                // The same RecMessage object is reused for every chunk, and its flags, payload and
                // length are set again before each send.
                MessageFormat.SetMessage(0x0002, data);
                MessageFormat.SetMessageLength((ushort)(data.Length + 2));

                base.Send(MessageFormat);
                // Pauses 150 ms after every send, including the final chunk, so the call blocks
                // for at least 150 ms per chunk.
                Thread.Sleep(150);
            }

            return 0;
        }

        /// <summary>
        /// Sub ID 0x000E with no payload. Length 2 covers just the header bytes counted for
        /// messages that set only a sub ID.
        /// </summary>
        public int RequestRecorderStatus()
        {
            MatrixComms.RecMessage MessageFormat = null;

            //Create recorder status message
            MessageFormat = new MatrixComms.RecMessage();
            MessageFormat.SetMessageID(0x0096);
            MessageFormat.SetMessageFlags(0x0008);
            MessageFormat.SetMultiMessage(0x0001);
            MessageFormat.SetMessageSubID(0x000E);
            MessageFormat.SetMessageLength(2);

            base.Send(MessageFormat);

            return 0;
        }

        /// <summary>
        /// Adds the handler with +=, so attaching the same delegate twice makes it run twice for
        /// each raised reply. The same applies to every Attach method below.
        /// </summary>
        public void AttachLogonEvent(ReplyLogonHandler a)
        {
            this.pReplyLogonEvent.OnReplyLogon += a;
        }

        public void AttachLogoffEvent(ReplyLogoffHandler a)
        {
            this.pReplyLogoffEvent.OnReplyLogoff += a;
        }

        public void AttachChannelInitEvent(ReplyChannelInitHandler a)
        {
            this.pReplyChannelInitEvent.OnReplyChannelInit += a;
        }

        public void AttachChannelReleaseEvent(ReplyChannelReleaseHandler a)
        {
            this.pReplyChannelReleaseEvent.OnReplyChannelRelease += a;
        }

        public void AttachRecordEvent(ReplyRecordHandler a)
        {
            this.pReplyRecordEvent.OnReplyRecord += a;
        }

        public void AttachPlayEvent(ReplyPlayHandler a)
        {
            this.pReplyPlayEvent.OnReplyPlay += a;
        }

        public void AttachStatusEvent(ReplyStatusHandler a)
        {
            this.pReplyStatusEvent.OnReplyStatus += a;
        }

        public void AttachSwitchEvent(ReplySwitchHandler a)
        {
            this.pReplySwitchEvent.OnReplySwitch += a;
        }

        public void AttachDualEvent(ReplyDualHandler a)
        {
            this.pReplyDualEvent.OnReplyDual += a;
        }

        public void AttachQueryEvent(ReplyQueryHandler a)
        {
            this.pReplyQueryEvent.OnReplyQuery += a;
        }

        public void AttachTextEvent(ReplyTextHandler a)
        {
            this.pReplyTextEvent.OnReplyText += a;
        }

        public void AttachMetaEvent(ReplyMetaHandler a)
        {
            this.pReplyMetaEvent.OnReplyMeta += a;
        }

        public void AttachGroupEvent(ReplyGroupHandler a)
        {
            this.pReplyGroupEvent.OnReplyGroup += a;
        }

        /// <summary>
        /// The handler is added to OnRecorderStatusReply on the recorder status event object.
        /// </summary>
        public void AttachRecorderQueryEvent(ReplyRecorderStatusHandler a)
        {
            this.pReplyRecorderStatusEvent.OnRecorderStatusReply += a;
        }

        public void AttachConnectionEvent(ReplyRecorderConnectionHandler a)
        {
            this.pReplyRecorderConnectionEvent.OnRecorderConnectReply += a;
        }

        public void AttachDisconnectionEvent(ReplyRecorderDisconnectHandler a)
        {
            this.pReplyRecorderDisconnectionEvent.OnRecorderDisconnectReply += a;
        }

        public void AttachACLUpdateRequest(RequestRecorderACLChangeHandler a)
        {
            this.pRequestRecorderACLChangeEvent.OnACLChangeRequest += a;
        }

        public void AttachSanEvent(ReplyRCISanEventHandler a)
        {
            this.pReplyRecorderSanEvent.OnSanEvent += a;
        }

        public void AttachSilenceEvent(ReplyRCISilenceEventHandler a)
        {
            this.pReplyRecorderSilenceEvent.OnSilenceEvent += a;
        }

        public void AttachErrorEvent(ReplyRCIErrorEventHandler a)
        {
            this.pReplyRecorderErrorEvent.OnErrorEvent += a;
        }
        
        /// <summary>
        /// Returns the address string passed to the most recent Connect, or null before any
        /// Connect. Disconnect does not clear it.
        /// </summary>
        public string IPAddress
        {
            get
            {
                return this.sIP;
            }
        }
    }
    #pragma warning restore 1591
}
