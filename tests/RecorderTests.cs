using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using HostComputerInterface;
using RecorderStandIn;
using Xunit;

// Each job through RCI connected to the recorder stand-in on a free loopback port
public class RecorderTests : IDisposable
{
	readonly Recorder pRecorder = new Recorder();
	readonly RCI pRCI = new RCI();

	public RecorderTests()
	{
		// Start is given port 0, and its return value is used as the port to connect to; a nonzero
		// Connect result fails the test before any test body runs.
		Assert.Equal(0, pRCI.Connect(0, (ushort)pRecorder.Start("127.0.0.1", 0), "127.0.0.1"));
	}

	public void Dispose()
	{
		// The client is disconnected before the recorder stops; ConnectsAndDisconnects has already
		// disconnected, so the result of this second call is not checked.
		pRCI.Disconnect();
		pRecorder.Stop();
	}

	/// <summary>
	/// Waits at most 5000 ms for the next queued event, so a missing reply fails the test with a
	/// message instead of blocking forever.
	/// </summary>
	static T Next<T>(BlockingCollection<T> q)
	{
		T e;
		Assert.True(q.TryTake(out e, 5000), "no event came");
		return e;
	}

	/// <summary>
	/// Assert.IsType demands the exact reply type, so a subclass or a different reply under the
	/// same message ID fails here.
	/// </summary>
	static R Reply<R>(RCIEventArgs e) where R : RecorderReply
	{
		Assert.Equal("127.0.0.1", e.IPAddress);
		Assert.Equal(0x96, e.MessageID);
		return Assert.IsType<R>(e.GetRecorderReply());
	}

	/// <summary>
	/// Each call attaches a new handler with its own queue and reads one reply from it; on success
	/// the reply carries the session ID as ID and 0 in Condition.
	/// </summary>
	RecorderSessionReply OpenSession(ushort iSession, string sUser)
	{
		BlockingCollection<ReplyRCIRecorderConnEventArgs> q = new BlockingCollection<ReplyRCIRecorderConnEventArgs>();
		pRCI.AttachConnectionEvent((s, e) => q.Add(e));
		pRCI.RequestRecorderConnect(new RecorderSession { SessionID = iSession, Username = sUser });
		return Reply<RecorderSessionReply>(Next(q));
	}

	RecorderChannelInitReply InitChannel(ushort iSession, byte iPort)
	{
		BlockingCollection<ReplyRCIChannelInitEventArgs> q = new BlockingCollection<ReplyRCIChannelInitEventArgs>();
		pRCI.AttachChannelInitEvent((s, e) => q.Add(e));
		// Only the session and port vary; PCCard 1, Slot 3 and Direction 1 are fixed, and later
		// tests expect exactly these values back.
		pRCI.RequestRecorderChannelInit(new RecorderChannel { PCCard = 1, Port = iPort, Slot = 3, Direction = 1, SessionID = iSession, Path = "/rec" });
		return Reply<RecorderChannelInitReply>(Next(q));
	}

	[Fact]
	public void ConnectsAndDisconnects()
	{
		Assert.Equal("127.0.0.1", pRCI.IPAddress);
		Assert.Equal(0, pRCI.Disconnect());

		// Binding to port 0 and stopping at once yields a loopback port with no listener, so
		// Connect on a separate RCI must return nonzero.
		TcpListener pNobody = new TcpListener(IPAddress.Loopback, 0);
		pNobody.Start();
		ushort iPort = (ushort)((IPEndPoint)pNobody.LocalEndpoint).Port;
		pNobody.Stop();
		Assert.NotEqual(0, new RCI().Connect(0, iPort, "127.0.0.1"));
	}

	[Fact]
	public void OpensAndClosesSessions()
	{
		RecorderSessionReply pFirst = OpenSession(1, "alice");
		Assert.Equal(new ushort[] { 1, 0 }, new[] { pFirst.ID, pFirst.Condition });
		RecorderSessionReply pSecond = OpenSession(2, "bob");
		Assert.Equal(new ushort[] { 2, 0 }, new[] { pSecond.ID, pSecond.Condition });
		// Session 2 is already open, so opening that ID again is refused with Condition 1.
		Assert.Equal(1, OpenSession(2, "carol").Condition);

		BlockingCollection<ReplyRCIRecorderConnEventArgs> q = new BlockingCollection<ReplyRCIRecorderConnEventArgs>();
		pRCI.AttachDisconnectionEvent((s, e) => q.Add(e));
		// Both closes go out before either reply is read: the first closes session 1 with
		// Condition 0, and the second finds nothing to close and gets Condition 1.
		pRCI.RequestRecorderDisconnect(new RecorderSession { SessionID = 1 });
		pRCI.RequestRecorderDisconnect(new RecorderSession { SessionID = 1 });
		RecorderSessionReply pClosed = Reply<RecorderSessionReply>(Next(q));
		Assert.Equal(new ushort[] { 1, 0 }, new[] { pClosed.ID, pClosed.Condition });
		Assert.Equal(1, Reply<RecorderSessionReply>(Next(q)).Condition);
	}

	[Fact]
	public void InitialisesAndReleasesChannels()
	{
		OpenSession(1, "alice");
		RecorderChannelInitReply pFirst = InitChannel(1, 2);
		Assert.Equal(new ushort[] { 1, 2, 3, 1, 1 }, new[] { pFirst.PCCard, pFirst.Port, pFirst.Slot, pFirst.Direction, pFirst.Channel });
		// Channel numbers are handed out in init order, 1 then 2; an init for session 9, which was
		// never opened, gets Channel 0.
		Assert.Equal(2, InitChannel(1, 4).Channel);
		Assert.Equal(0, InitChannel(9, 5).Channel);

		BlockingCollection<ReplyRCIChannelReleaseEventArgs> q = new BlockingCollection<ReplyRCIChannelReleaseEventArgs>();
		pRCI.AttachChannelReleaseEvent((s, e) => q.Add(e));
		// Channel 2 is released twice: the first reply echoes 2, and the second reports 0 because
		// the channel is already gone.
		pRCI.RequestRecorderChannelRelease(new RecorderChannel { Channel = 2 });
		pRCI.RequestRecorderChannelRelease(new RecorderChannel { Channel = 2 });
		Assert.Equal(2, Reply<RecorderChannelReply>(Next(q)).Channel);
		Assert.Equal(0, Reply<RecorderChannelReply>(Next(q)).Channel);
	}

	[Fact]
	public void Records()
	{
		OpenSession(1, "alice");
		ushort iChannel = InitChannel(1, 2).Channel;
		BlockingCollection<ReplyRCIRecordEventArgs> q = new BlockingCollection<ReplyRCIRecordEventArgs>();
		pRCI.AttachRecordEvent((s, e) => q.Add(e));
		RecorderChannel pChannel = new RecorderChannel { Channel = iChannel };
		pRCI.RequestRecorderRecordInit(new RecorderRecord { Channel = iChannel, SubPath = "day1", RecordId = "take-1", RecordLength = 60 });
		pRCI.RequestRecorderRecordStart(pChannel);
		pRCI.RequestRecorderRecordPause(pChannel);
		pRCI.RequestRecorderRecordStop(pChannel);
		// The first of four replies answers the record init and carries a 19-character DateTime
		// that every later reply must repeat.
		string sDateTime = Reply<RecorderRecReply>(Next(q)).DateTime;
		Assert.Equal(19, sDateTime.Length);
		// Start, pause and stop answer with sub IDs 1, 3 and 2 respectively, in the order they
		// were sent.
		foreach (byte iStep in new byte[] { 1, 3, 2 })
		{
			RecorderRecReply pReply = Reply<RecorderRecReply>(Next(q));
			Assert.Equal(new object[] { iChannel, (ushort)0, iStep, sDateTime }, new object[] { pReply.ID, pReply.Condition, pReply.RecorderSubID, pReply.DateTime });
		}

		// Channel 99 was never initialised, so starting it returns Condition 1.
		pRCI.RequestRecorderRecordStart(new RecorderChannel { Channel = 99 });
		Assert.Equal(1, Reply<RecorderRecReply>(Next(q)).Condition);
	}

	[Fact]
	public void Plays()
	{
		OpenSession(1, "alice");
		ushort iChannel = InitChannel(1, 2).Channel;
		BlockingCollection<ReplyRCIPlayEventArgs> q = new BlockingCollection<ReplyRCIPlayEventArgs>();
		pRCI.AttachPlayEvent((s, e) => q.Add(e));
		RecorderChannel pChannel = new RecorderChannel { Channel = iChannel };
		pRCI.RequestRecorderPlayInit(new RecorderPlay { Channel = iChannel, SubPath = "day1", RecorderId = "take-1", StartTime = 100, EndTime = 160 });
		pRCI.RequestRecorderPlayStart(pChannel);
		pRCI.RequestRecorderPlayPause(pChannel);
		pRCI.RequestRecorderPlayStop(pChannel);
		// Play init, start, pause and stop answer in order with sub IDs 0, 1, 3 and 2, each with
		// Condition 0.
		foreach (byte iStep in new byte[] { 0, 1, 3, 2 })
		{
			RecorderSessionReply pReply = Reply<RecorderSessionReply>(Next(q));
			Assert.Equal(new object[] { iChannel, (ushort)0, iStep }, new object[] { pReply.ID, pReply.Condition, pReply.RecorderSubID });
		}
	}

	[Fact]
	public void ReportsSessionAndChannelStatus()
	{
		OpenSession(1, "alice");
		ushort iChannel = InitChannel(1, 2).Channel;
		InitChannel(1, 4);
		// This play init fixes the channel status checked below: StartPoint 100 and Duration 60,
		// which is 160 − 100.
		pRCI.RequestRecorderPlayInit(new RecorderPlay { Channel = iChannel, SubPath = "", RecorderId = "take-1", StartTime = 100, EndTime = 160 });
		BlockingCollection<ReplyRCIStatusEventArgs> q = new BlockingCollection<ReplyRCIStatusEventArgs>();
		pRCI.AttachStatusEvent((s, e) => q.Add(e));
		pRCI.RequestRecorderSessionStatus(new RecorderSession { SessionID = 1 });
		pRCI.RequestRecorderChannelStatus(new RecorderChannel { Channel = iChannel });
		pRCI.RequestRecorderChannelStatus(new RecorderChannel { Channel = 99 });

		RecorderStatusReply pSession = Reply<RecorderStatusReply>(Next(q));
		// Session status uses sub ID 0, and the expected StartPoint 2 equals the number of
		// channels initialised for session 1 above; channel status uses sub ID 1, and unknown
		// channel 99 gets Condition 1.
		Assert.Equal(new object[] { (byte)0, (ushort)1, (ushort)0, 2u }, new object[] { pSession.RecorderSubID, pSession.ID, pSession.Condition, pSession.StartPoint });
		RecorderStatusReply pChannel = Reply<RecorderStatusReply>(Next(q));
		Assert.Equal(new object[] { (byte)1, iChannel, (ushort)0, 100u, 60u }, new object[] { pChannel.RecorderSubID, pChannel.ID, pChannel.Condition, pChannel.StartPoint, pChannel.Duration });
		Assert.Equal(1, Reply<RecorderStatusReply>(Next(q)).Condition);
	}

	[Fact]
	public void QueriesWhoHoldsAChannel()
	{
		OpenSession(5, "carol");
		InitChannel(5, 2);
		BlockingCollection<ReplyRCIQueryEventArgs> q = new BlockingCollection<ReplyRCIQueryEventArgs>();
		pRCI.AttachQueryEvent((s, e) => q.Add(e));
		// The query names a channel by PCCard, Port, Slot and Direction rather than by number.
		// Port 2 is held by session 5, so that reply carries ID 5 and the username; port 7 was
		// never initialised and gets Condition 1.
		pRCI.RequestRecorderChannelQuery(new RecorderChannel { PCCard = 1, Port = 2, Slot = 3, Direction = 1 });
		pRCI.RequestRecorderChannelQuery(new RecorderChannel { PCCard = 1, Port = 7, Slot = 3, Direction = 1 });
		RecorderQueryReply pHeld = Reply<RecorderQueryReply>(Next(q));
		Assert.Equal(new object[] { (ushort)5, (ushort)0, "carol" }, new object[] { pHeld.ID, pHeld.Condition, pHeld.Username });
		Assert.Equal(1, Reply<RecorderQueryReply>(Next(q)).Condition);
	}

	[Fact]
	public void InitialisesAndAsksForSwitches()
	{
		BlockingCollection<ReplyRCISwitchEventArgs> q = new BlockingCollection<ReplyRCISwitchEventArgs>();
		pRCI.AttachSwitchEvent((s, e) => q.Add(e));
		pRCI.RequestRecorderSwitchInit(new RecorderChannel { PCCard = 1, Port = 2, Slot = 3 });
		pRCI.RequestRecorderSwitchStatus(new RecorderChannel { PCCard = 4, Port = 5, Slot = 6 });
		// Switch init replies with sub ID 0 and switch status with sub ID 1, each echoing PCCard,
		// Port and Slot.
		RecorderSwitchReply pInit = Reply<RecorderSwitchReply>(Next(q));
		Assert.Equal(new byte[] { 0, 1, 2, 3 }, new[] { pInit.RecorderSubID, pInit.PCCard, pInit.Port, pInit.Slot });
		RecorderSwitchReply pStatus = Reply<RecorderSwitchReply>(Next(q));
		Assert.Equal(new byte[] { 1, 4, 5, 6 }, new[] { pStatus.RecorderSubID, pStatus.PCCard, pStatus.Port, pStatus.Slot });
	}

	[Fact]
	public void HandlesRedundancy()
	{
		BlockingCollection<ReplyRCIDualEventArgs> q = new BlockingCollection<ReplyRCIDualEventArgs>();
		pRCI.AttachDualEvent((s, e) => q.Add(e));
		pRCI.RequestRedundancyStatus();
		pRCI.RequestRedundancySwitch(1);
		pRCI.RequestRedundancyStatus();
		pRCI.RequestRedundancyPartnerIP("127.0.0.2");
		pRCI.RequestRedundancyPartnerIP("partner");
		pRCI.RequestRedundancyReboot();
		pRCI.RequestRedundancyPowerDown();
		pRCI.RequestRedundancyUptime();
		// Each reply is packed as sub ID × 10 + Condition so one array checks both; for example,
		// sub ID 5 with Condition 1 becomes 51.
		int[] aSeen = Enumerable.Range(0, 8).Select(i => Reply<RecorderStatusReply>(Next(q))).Select(r => r.RecorderSubID * 10 + r.Condition).ToArray();
		// In request order: status gives 0 and switch gives 11. Status asked again gives 1, so
		// after the switch it reports Condition 1. A dotted partner IP gives 50 and "partner"
		// gives 51, then reboot gives 20, power down 30 and uptime 40.
		Assert.Equal(new[] { 0, 11, 1, 50, 51, 20, 30, 40 }, aSeen);
	}

	[Fact]
	public void SendsMetaDataInOneMessageOrSeveral()
	{
		OpenSession(1, "alice");
		// channel 15 is 0x000F, the mark RCIMultiMessage takes for a recorder command
		ushort iChannel = 15;
		// Initialises ports 1 to 15 so that channels 1 to 15 exist, including channel 15 used for
		// the metadata requests.
		for (byte iPort = 1; iPort <= iChannel; iPort++)
		{
			InitChannel(1, iPort);
		}
		BlockingCollection<ReplyRCIMetaEventArgs> q = new BlockingCollection<ReplyRCIMetaEventArgs>();
		pRCI.AttachMetaEvent((s, e) => q.Add(e));
		// The string is 1600 characters cycling through a to z; like the short text, it must come
		// back as one RecorderACLRequest holding the whole string.
		string sLong = string.Concat(Enumerable.Range(0, 1600).Select(i => (char)('a' + i % 26)));
		pRCI.RequestRecorderMetaAction(new RecorderData { Channel = iChannel, Data = "caller=42" });
		pRCI.RequestRecorderMetaAction(new RecorderData { Channel = iChannel, Data = sLong });
		RecorderACLRequest pShort = Reply<RecorderACLRequest>(Next(q));
		Assert.Equal(new object[] { iChannel, "caller=42" }, new object[] { pShort.Channel, pShort.ACL });
		RecorderACLRequest pLong = Reply<RecorderACLRequest>(Next(q));
		Assert.Equal(new object[] { iChannel, sLong }, new object[] { pLong.Channel, pLong.ACL });
	}

	[Fact]
	public void SendsTextActions()
	{
		OpenSession(1, "alice");
		ushort iChannel = InitChannel(1, 2).Channel;
		BlockingCollection<ReplyRCITextEventArgs> q = new BlockingCollection<ReplyRCITextEventArgs>();
		pRCI.AttachTextEvent((s, e) => q.Add(e));
		pRCI.RequestRecorderTextAction(new RecorderData { Channel = iChannel, Data = "note this" });
		RecorderTextReply pText = Reply<RecorderTextReply>(Next(q));
		// The reply to a text action has Class 0, Code equal to the channel number, and the text
		// unchanged.
		Assert.Equal(new object[] { (ushort)0, iChannel, "note this" }, new object[] { pText.Class, pText.Code, pText.TextMessage });
	}

	[Fact]
	public void FormsAndDeformsGroups()
	{
		OpenSession(1, "alice");
		ushort iFirst = InitChannel(1, 2).Channel, iSecond = InitChannel(1, 4).Channel;
		BlockingCollection<ReplyRCIGroupEventArgs> q = new BlockingCollection<ReplyRCIGroupEventArgs>();
		pRCI.AttachGroupEvent((s, e) => q.Add(e));
		RecorderGroup pGroup = new RecorderGroup { SessionID = 1, ChannelCount = 2, StartTime = 10, EndTime = 20, Loop = true };
		// SetChannel takes indexes 0 and 1, while the reply's indexer is read at 1 and 2 for the
		// same two channels.
		pGroup.SetChannel(0, iFirst);
		pGroup.SetChannel(1, iSecond);
		pRCI.RequestRecorderGroupForm(pGroup);
		RecorderGroupReply pFormed = Reply<RecorderGroupReply>(Next(q));
		Assert.Equal(new ushort[] { 0, 2, iFirst, iSecond }, new[] { pFormed.Condition, pFormed.ChannelCount, pFormed[1], pFormed[2] });

		// Deform is sent twice for the formed group's ID: the first reply echoes the ID, a count
		// of 2 and the first channel, and the second gets Condition 1.
		pRCI.RequestRecorderGroupDeform(new RecorderChannel { Channel = pFormed.ID });
		pRCI.RequestRecorderGroupDeform(new RecorderChannel { Channel = pFormed.ID });
		RecorderGroupReply pDeformed = Reply<RecorderGroupReply>(Next(q));
		Assert.Equal(new ushort[] { pFormed.ID, 0, 2, iFirst }, new[] { pDeformed.ID, pDeformed.Condition, pDeformed.ChannelCount, pDeformed[1] });
		Assert.Equal(1, Reply<RecorderGroupReply>(Next(q)).Condition);
	}

	[Fact]
	public void ListsEveryChannelOfTheRecorder()
	{
		OpenSession(1, "alice");
		// The 100 inits are sent without reading replies, and channels 1 to 100 come back mapped
		// to ports 0 to 99.
		for (int i = 0; i < 100; i++)
		{
			pRCI.RequestRecorderChannelInit(new RecorderChannel { PCCard = 1, Port = (byte)i, Slot = 3, Direction = 1, SessionID = 1, Path = "" });
		}
		// Channel 2 is port 1, so in the list below only i == 1 shows RecID take-2 and State 1.
		pRCI.RequestRecorderRecordInit(new RecorderRecord { Channel = 2, SubPath = "", RecordId = "take-2" });
		pRCI.RequestRecorderRecordStart(new RecorderChannel { Channel = 2 });
		BlockingCollection<ReplyRCIRecorderStatusEventArgs> q = new BlockingCollection<ReplyRCIRecorderStatusEventArgs>();
		pRCI.AttachRecorderQueryEvent((s, e) => q.Add(e));
		pRCI.RequestRecorderStatus();
		RecorderChannelQueryReply pList = Reply<RecorderChannelQueryReply>(Next(q));
		for (int i = 0; i < 100; i++)
		{
			RecChannelStatus pChannel = pList.GetNextChannel();
			Assert.Equal(new object[] { (ushort)(i + 1), (byte)i, i == 1 ? "take-2" : "", (byte)(i == 1 ? 1 : 0) }, new object[] { pChannel.Channel, pChannel.Port, pChannel.RecID, pChannel.State });
		}
		// After the 100th entry, GetNextChannel returns null.
		Assert.Null(pList.GetNextChannel());
	}

	[Fact]
	public void RaisesTheRecordersOwnMessages()
	{
		// All seven handlers feed one queue of the base type, so the checks below also fix the
		// order in which the recorder's unsolicited messages are raised.
		BlockingCollection<RCIEventArgs> q = new BlockingCollection<RCIEventArgs>();
		pRCI.AttachLogonEvent((s, e) => q.Add(e));
		pRCI.AttachLogoffEvent((s, e) => q.Add(e));
		pRCI.AttachTextEvent((s, e) => q.Add(e));
		pRCI.AttachACLUpdateRequest((s, e) => q.Add(e));
		pRCI.AttachSanEvent((s, e) => q.Add(e));
		pRCI.AttachSilenceEvent((s, e) => q.Add(e));
		pRCI.AttachErrorEvent((s, e) => q.Add(e));
		foreach (string sLine in new[] { "logon 3", "logoff 4", "text 1 2 disk nearly full", "acl 2 read write", "san 2 5 1", "silence 2 1 1000 250", "error 2 7 1" })
		{
			Assert.True(pRecorder.Command(sLine));
		}

		// Logon and logoff events expose Reason directly, so they skip the address and message ID
		// checks done by Reply.
		Assert.Equal(3, Assert.IsType<ReplyRCILogonEventArgs>(Next(q)).Reason);
		Assert.Equal(4, Assert.IsType<ReplyRCILogoffEventArgs>(Next(q)).Reason);
		RecorderTextReply pText = Reply<RecorderTextReply>(Assert.IsType<ReplyRCITextEventArgs>(Next(q)));
		Assert.Equal(new object[] { (ushort)1, (ushort)2, "disk nearly full" }, new object[] { pText.Class, pText.Code, pText.TextMessage });
		RecorderACLRequest pACL = Reply<RecorderACLRequest>(Assert.IsType<RequestRecorderACLChangeEventArgs>(Next(q)));
		Assert.Equal(new object[] { (ushort)2, "read write" }, new object[] { pACL.Channel, pACL.ACL });
		RecorderRestoreReply pSan = Reply<RecorderRestoreReply>(Assert.IsType<ReplyRCISanRestoreEventArgs>(Next(q)));
		Assert.Equal(new object[] { (ushort)2, 5u, (byte)1 }, new object[] { pSan.Channel, pSan.ErrorCount, pSan.Status });
		RecorderChannelSilenceTransition pSilence = Reply<RecorderChannelSilenceTransition>(Assert.IsType<ReplyRCISilenceEventArgs>(Next(q)));
		Assert.Equal(new object[] { (ushort)2, true, 1000u, (ushort)250 }, new object[] { pSilence.Channel, pSilence.Transition, pSilence.Position, pSilence.Msecs });
		RecorderErrorReply pError = Reply<RecorderErrorReply>(Assert.IsType<ReplyRCIRecorderErrorEventArgs>(Next(q)));
		Assert.Equal(new object[] { (ushort)2, (byte)7, (byte)1 }, new object[] { pError.Channel, pError.ErrorType, pError.ErrorState });
	}
}
