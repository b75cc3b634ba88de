/*
 * Turns the recorder's messages into events. A background thread keeps passing one RecMessage to
 * base.Receive. It sleeps 10 ms when nothing came in and hands messages with ID 0x0096 to
 * DispatchMessage. That method picks the reply by sub ID and reads its fields with Word, Long and
 * Text, which share one index moved by ref. It wraps them in event args through Args and raises
 * the publisher made in the constructor. Replies 0x0C and 0x0E may come in parts: Gather keeps
 * each kind's join in its own pair of fields, and the event gets only the whole.
 */
using System;
using System.Collections;
using System.Threading;

namespace HostComputerInterface
{
    // The receiving half of RCI: the recorder's messages become events
    public partial class RCI
    {
        /// <summary>
        /// One publisher for each kind of message. DispatchMessage calls them without a null check,
        /// so a publisher left out here would make its messages throw; RecieveMessages swallows
        /// that, and the messages are dropped.
        /// </summary>
        public RCI()
        {
            this.pReplyLogonEvent = new ReplyLogonEvent();
            this.pReplyLogoffEvent = new ReplyLogoffEvent();
            this.pReplyChannelInitEvent = new ReplyChannelInitEvent();
            this.pReplyChannelReleaseEvent = new ReplyChannelReleaseEvent();
            this.pReplyAudioInitEvent = new ReplyAudioInitEvent();
            this.pReplyRecordEvent = new ReplyRecordEvent();
            this.pReplyPlayEvent = new ReplyPlayEvent();
            this.pReplyStatusEvent = new ReplyStatusEvent();
            this.pReplySwitchEvent = new ReplySwitchEvent();
            this.pReplyDualEvent = new ReplyDualEvent();
            this.pReplyQueryEvent = new ReplyQueryEvent();
            this.pReplyTextEvent = new ReplyTextEvent();
            this.pReplyMetaEvent = new ReplyMetaEvent();
            this.pReplyGroupEvent = new ReplyGroupEvent();
            this.pReplyRecorderStatusEvent = new ReplyRecorderStatusEvent();
            this.pReplyRecorderConnectionEvent = new ReplyRecorderConnectionEvent();
            this.pReplyRecorderDisconnectionEvent = new ReplyRecorderDisconnectionEvent();
            this.pRequestRecorderACLChangeEvent = new RequestRecorderACLChangeEvent();
            this.pReplyRecorderSanEvent = new ReplyRecorderSanEvent();
            this.pReplyRecorderSilenceEvent = new ReplyRecorderSilenceEvent();
            this.pReplyRecorderErrorEvent = new ReplyRecorderErrorEvent();
        }

        /// <summary>
        /// A background thread does not keep the process alive. The lambda binds sIPAddress, so
        /// every event this thread raises carries that address.
        /// </summary>
        private void StartRecieveThread(string sIPAddress)
        {
            this.recieveThreadStart = delegate { this.RecieveMessages(sIPAddress); };
            this.recieveThread = new Thread(this.recieveThreadStart);
            this.recieveThread.IsBackground = true;
            this.recieveThread.Start();
        }

        // Runs until Receive reports no connection
        private void RecieveMessages(string sIPAddress)
        {
            MatrixComms.RecMessage MessageFormat = new MatrixComms.RecMessage();
            short iLength;

            try
            {
                // A negative length ends the loop and the thread. Zero means nothing was read, and
                // the sleep keeps the loop from spinning. Messages with any other ID are passed
                // over.
                while ((iLength = base.Receive(MessageFormat)) >= 0)
                {
                    if (iLength == 0)
                    {
                        Thread.Sleep(10);
                    }
                    else if (MessageFormat.GetMessageID() == 0x0096)
                    {
                        try
                        {
                            this.DispatchMessage(MessageFormat, iLength, sIPAddress);
                        }
                        catch (Exception)
                        {
                            // a malformed message or a failing handler leaves the thread running
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the connection went away under the thread
            }
        }

        /// <summary>
        /// d[0] and d[1] are the two bytes ahead of the fields, which Gather copies as the multi
        /// and sub ID bytes. C# evaluates arguments left to right, so the reads inside each
        /// constructor call take consecutive fields in the order written; reordering the arguments
        /// changes which bytes land in which field. Sub IDs with no case raise no event.
        /// </summary>
        private void DispatchMessage(MatrixComms.RecMessage MessageFormat, short iLength, string sIPAddress)
        {
            byte[] d = MessageFormat.GetMessageData();
            byte iSubID = MessageFormat.GetMessageSubID();
            ushort iID = MessageFormat.GetMessageID();
            // Sub IDs 0x04 to 0x09 and 0x0D carry a second ID in d[2], so their fields start at 3.
            // For example, a record reply with d[2] = 1 reads its first word from d[3..4]. The
            // others get a second ID of 0 and fields from 2.
            bool bSecondID = (iSubID >= 0x04 && iSubID <= 0x09) || iSubID == 0x0D;
            byte iSecondID = bSecondID ? d[2] : (byte)0;
            int i = bSecondID ? 3 : 2;
            byte[] abWhole;

            switch (iSubID)
            {
                case 0x00:
                    this.pReplyRecorderConnectionEvent.SendConnectionReply(Args(new ReplyRCIRecorderConnEventArgs(), new RecorderSessionReply(iSubID, iSecondID, Word(d, ref i), Word(d, ref i)), iID, sIPAddress));
                    break;
                case 0x01:
                    this.pReplyRecorderDisconnectionEvent.SendDisconnectReply(Args(new ReplyRCIRecorderConnEventArgs(), new RecorderSessionReply(iSubID, iSecondID, Word(d, ref i), Word(d, ref i)), iID, sIPAddress));
                    break;
                case 0x02:
                    this.pReplyChannelInitEvent.SendChannelInitReply(Args(new ReplyRCIChannelInitEventArgs(), new RecorderChannelInitReply(iSubID, iSecondID, d[i++], d[i++], d[i++], d[i++], Word(d, ref i)), iID, sIPAddress));
                    break;
                case 0x03:
                    this.pReplyChannelReleaseEvent.SendChannelReleaseReply(Args(new ReplyRCIChannelReleaseEventArgs(), new RecorderChannelReply(iSubID, iSecondID, Word(d, ref i)), iID, sIPAddress));
                    break;
                case 0x04:
                    // A second ID of 0 is a logon and any other value a logoff. Both args go
                    // through the logon type, so the as cast below gives back the logoff args made
                    // here. Reason is the word at d[3..4].
                    ReplyRCILogonEventArgs pLogon = Args(iSecondID == 0 ? new ReplyRCILogonEventArgs() : new ReplyRCILogoffEventArgs(), new RecorderReply(iSubID, iSecondID), iID, sIPAddress);
                    pLogon.Reason = Word(d, ref i);
                    if (iSecondID == 0)
                    {
                        this.pReplyLogonEvent.SendLogonReply(pLogon);
                    }
                    else
                    {
                        this.pReplyLogoffEvent.SendLogoffReply(pLogon as ReplyRCILogoffEventArgs);
                    }
                    break;
                case 0x05:
                    // With a text length byte of 3 at d[7], the text is d[8..10] and the flag is
                    // d[11]; any non-zero flag byte counts as true.
                    this.pReplyRecordEvent.SendRecordReply(Args(new ReplyRCIRecordEventArgs(), new RecorderRecReply(iSubID, iSecondID, Word(d, ref i), Word(d, ref i), Text(d, ref i), d[i++] != 0), iID, sIPAddress));
                    break;
                case 0x06:
                    this.pReplyPlayEvent.SendPlayReply(Args(new ReplyRCIPlayEventArgs(), new RecorderSessionReply(iSubID, iSecondID, Word(d, ref i), Word(d, ref i)), iID, sIPAddress));
                    break;
                case 0x07:
                    this.pReplyStatusEvent.SendStatusReply(Args(new ReplyRCIStatusEventArgs(), new RecorderStatusReply(iSubID, iSecondID, Word(d, ref i), Word(d, ref i), Long(d, ref i), Long(d, ref i), d[i++] != 0), iID, sIPAddress));
                    break;
                case 0x08:
                    this.pReplySwitchEvent.SendSwitchReply(Args(new ReplyRCISwitchEventArgs(), new RecorderSwitchReply(iSubID, iSecondID, d[i++], d[i++], d[i++], d[i++]), iID, sIPAddress));
                    break;
                case 0x09:
                    this.pReplyDualEvent.SendDualReply(Args(new ReplyRCIDualEventArgs(), new RecorderStatusReply(iSubID, iSecondID, Word(d, ref i), Word(d, ref i), Long(d, ref i), Long(d, ref i), d[i++] != 0), iID, sIPAddress));
                    break;
                case 0x0A:
                    this.pReplyQueryEvent.SendQueryReply(Args(new ReplyRCIQueryEventArgs(), new RecorderQueryReply(iSubID, iSecondID, Word(d, ref i), Word(d, ref i), Text(d, ref i)), iID, sIPAddress));
                    break;
                case 0x0B:
                    this.pReplyTextEvent.SendTextReply(Args(new ReplyRCITextEventArgs(), new RecorderTextReply(iSubID, iSecondID, Word(d, ref i), Word(d, ref i), Long(d, ref i), Text(d, ref i)), iID, sIPAddress));
                    break;
                case 0x0C:
                    // channel, length, text: the layout of RequestRecorderMetaAction; each part names the channel
                    ushort iChannel = Word(d, ref i);
                    // Skip 2 leaves the channel word d[2..3] out of each part. The parts joined
                    // are then the two leading bytes, the text length and the text, so in the
                    // result the length sits at index 2 and the text starts at 4. For example,
                    // flags 0x10 and data 01 0C 00 05 00 03 'a' 'b' 'c' (iLength 9) give the part
                    // 01 0C 00 03 'a' 'b' 'c', and the text "abc". iChannel comes from the message
                    // in hand, which is the last part when the whole is returned.
                    abWhole = Gather(ref this.bMultiMetaMessage, ref this.pMetaMultiMessage, d, iLength, 2, MessageFormat.GetMessageFlags());
                    if (abWhole != null)
                    {
                        i = 2;
                        ushort iTextLength = Word(abWhole, ref i);
                        this.pReplyMetaEvent.SendMetaReply(Args(new ReplyRCIMetaEventArgs(), new RecorderACLRequest(iSubID, iSecondID, iChannel, System.Text.Encoding.Latin1.GetString(abWhole, i, iTextLength)), iID, sIPAddress));
                    }
                    break;
                case 0x0D:
                    ushort iGroup = Word(d, ref i);
                    ushort iCondition = Word(d, ref i);
                    // the channel count, then the channels
                    ushort[] aChannels = new ushort[((d[i] << 8) | d[i + 1]) + 1];
                    for (int c = 0; c < aChannels.Length; c++)
                    {
                        aChannels[c] = Word(d, ref i);
                    }
                    this.pReplyGroupEvent.SendGroupReply(Args(new ReplyRCIGroupEventArgs(), new RecorderGroupReply(iSubID, iSecondID, iGroup, iCondition, aChannels), iID, sIPAddress));
                    break;
                case 0x0E:
                    // length of the channel entries, then the entries
                    abWhole = Gather(ref this.bMultiStatusMessage, ref this.pStatusMultiMessage, d, iLength, 0, MessageFormat.GetMessageFlags());
                    if (abWhole != null)
                    {
                        i = 2;
                        // The entries follow the two leading bytes and the length word, so they
                        // end at length plus 4. For example, a length of 16 gives entries at 4 to
                        // 19.
                        int iEnd = Word(abWhole, ref i) + 4;
                        ArrayList alChannels = new ArrayList();
                        while (i < iEnd)
                        {
                            // An entry is five bytes, a channel word and a length-prefixed text,
                            // so one with an empty text is 8 bytes. The loop tests i only between
                            // entries, so an entry that starts before iEnd is read whole.
                            byte iCard = abWhole[i++], iPort = abWhole[i++], iSlot = abWhole[i++], iDirection = abWhole[i++], iState = abWhole[i++];
                            alChannels.Add(new RecChannelStatus(iCard, iPort, iSlot, iDirection, Word(abWhole, ref i), iState, Text(abWhole, ref i)));
                        }
                        this.pReplyRecorderStatusEvent.SendRecorderStatusReply(Args(new ReplyRCIRecorderStatusEventArgs(), new RecorderChannelQueryReply(iSubID, iSecondID, alChannels), iID, sIPAddress));
                    }
                    break;
                case 0x0F:
                    this.pRequestRecorderACLChangeEvent.SendRecorderACLChangeRequest(Args(new RequestRecorderACLChangeEventArgs(), new RecorderACLRequest(iSubID, iSecondID, Word(d, ref i), Text(d, ref i)), iID, sIPAddress));
                    break;
                case 0x10:
                    this.pReplyRecorderSanEvent.SendRecorderSanReply(Args(new ReplyRCISanRestoreEventArgs(), new RecorderRestoreReply(iSubID, iSecondID, Word(d, ref i), Long(d, ref i), d[i++]), iID, sIPAddress));
                    break;
                case 0x11:
                    this.pReplyRecorderSilenceEvent.SendRecorderSilenceReply(Args(new ReplyRCISilenceEventArgs(), new RecorderChannelSilenceTransition(iSubID, iSecondID, Word(d, ref i), d[i++] != 0, Long(d, ref i), Word(d, ref i)), iID, sIPAddress));
                    break;
                case 0x12:
                    this.pReplyRecorderErrorEvent.SendRecorderError(Args(new ReplyRCIRecorderErrorEventArgs(), new RecorderErrorReply(iSubID, iSecondID, Word(d, ref i), d[i++], d[i++]), iID, sIPAddress));
                    break;
            }
        }

        /// <summary>
        /// Fills the fields every reply shares and returns the same object typed as T, so each Send
        /// call gets its own args type without a cast.
        /// </summary>
        private static T Args<T>(T e, RecorderReply pReply, ushort iMessageID, string sIPAddress) where T : RCIEventArgs
        {
            e.IPAddress = sIPAddress;
            e.MessageID = iMessageID;
            e.SetRecorderReply(pReply);
            return e;
        }

        // Joins the parts of a multi-part message: the whole once its last part is in, else null.
        // RCIMultiMessage takes a part as the multi and sub ID bytes, the data length, the data:
        // iSkip bytes after the sub ID are left out.
        private static byte[] Gather(ref bool bMulti, ref RCIMultiMessage pMulti, byte[] abData, int iLength, int iSkip, ushort iFlags)
        {
            // Keeps data bytes 0 and 1, then everything after the iSkip bytes that follow them.
            // For example, iLength 9 and iSkip 2 give bytes 0, 1 and 4 to 8, a 7-byte part. An
            // iLength below 2 + iSkip makes these lines throw, which RecieveMessages catches.
            byte[] abPart = new byte[iLength - iSkip];
            Array.Copy(abData, 0, abPart, 0, 2);
            Array.Copy(abData, 2 + iSkip, abPart, 2, iLength - 2 - iSkip);

            // Bit 0x10 marks a first part and starts a fresh join. The join stays open only when
            // the flags are exactly 0x11, so 0x10 is a message in one part.
            if ((iFlags & 0x0010) != 0)
            {
                bMulti = (iFlags == 0x0011);
                pMulti = new RCIMultiMessage();
            }
            // With no join open, the part is returned as the whole; the same happens to a part
            // that arrives with no first part before it.
            if (!bMulti)
            {
                return abPart;
            }
            // Only flags of exactly 0x08 close the join. Any other part, the 0x11 first part
            // included, is added and null is returned, so no event is raised yet.
            if (iFlags == 0x0008)
            {
                bMulti = false;
                return pMulti.GetWholeMessage(abPart);
            }
            pMulti.AddMessage(abPart, (ushort)abPart.Length);
            return null;
        }

        // Numbers come big-endian, strings as a length byte then the characters
        private static ushort Word(byte[] d, ref int i)
        {
            // Advances i first, then reads the two bytes it passed: 0x01 then 0x2C gives 300.
            i += 2;
            return (ushort)((d[i - 2] << 8) | d[i - 1]);
        }

        private static uint Long(byte[] d, ref int i)
        {
            // The left Word runs first, so the first pair is the high half: 00 01 00 02 gives
            // 65538.
            return (uint)((Word(d, ref i) << 16) | Word(d, ref i));
        }

        private static string Text(byte[] d, ref int i)
        {
            // The length byte allows 0 to 255 characters, and i moves past them before decoding.
            // For example, 03 'a' 'b' 'c' from index 7 leaves i at 11 and decodes bytes 8 to 10.
            int iTextLength = d[i++];
            i += iTextLength;
            return System.Text.Encoding.Latin1.GetString(d, i - iTextLength, iTextLength);
        }
    }
}
