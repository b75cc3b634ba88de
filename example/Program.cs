// Records a little on one channel of the recorder behind the matrix at <address> <CSU port>
using System;
using System.Threading;
using HostComputerInterface;

class Program
{
	/// <summary>
	/// Auto-reset event that Reply sets after printing each reply, so each Set releases one wait
	/// and then resets. request waits on it, which spaces the requests out one reply (or one
	/// timeout) at a time. A reply that arrives before the wait begins is kept and releases that
	/// wait at once.
	/// </summary>
	static readonly AutoResetEvent replied = new AutoResetEvent(false);
	/// <summary>
	/// Stays 0 until Reply handles a RecorderChannelInitReply, which stores r.Channel here inside
	/// the format call. Requests built after the channel-init step read it then.
	/// </summary>
	static ushort channel;

	/// <summary>
	/// Shared handler for every attached event. It chooses the text by matching the reply's type,
	/// prints an empty description for any other type, and then always signals replied.
	/// </summary>
	static void Reply(string sWhat, RCIEventArgs e)
	{
		Console.WriteLine("{0} from {1}: {2}", sWhat, e.IPAddress, e.GetRecorderReply() switch
		{
			RecorderStatusReply r => string.Format("ID {0}, condition {1}, start point {2}, duration {3}", r.ID, r.Condition, r.StartPoint, r.Duration),
			RecorderRecReply r => string.Format("step {0}, channel {1}, condition {2}, recorded at {3}", r.RecorderSubID, r.ID, r.Condition, r.DateTime),
			RecorderSessionReply r => string.Format("ID {0}, condition {1}", r.ID, r.Condition),
			RecorderChannelInitReply r => string.Format("channel {0} on card {1}, port {2}, slot {3}", channel = r.Channel, r.PCCard, r.Port, r.Slot),
			RecorderChannelReply r => string.Format("channel {0}", r.Channel),
			RecorderACLRequest r => string.Format("channel {0}: {1}", r.Channel, r.ACL),
			_ => "",
		});
		replied.Set();
	}

	static void Main(string[] args)
	{
		string sAddress = args.Length > 0 ? args[0] : "127.0.0.1";
		// ushort.Parse throws on a non-numeric second argument or one above 65535.
		ushort iPort = args.Length > 1 ? ushort.Parse(args[1]) : (ushort)9100;

		RCI pRCI = new RCI();
		pRCI.AttachConnectionEvent((s, e) => Reply("session opened", e));
		pRCI.AttachChannelInitEvent((s, e) => Reply("channel initialised", e));
		pRCI.AttachRecordEvent((s, e) => Reply("record", e));
		pRCI.AttachStatusEvent((s, e) => Reply("status", e));
		pRCI.AttachMetaEvent((s, e) => Reply("meta data", e));
		pRCI.AttachChannelReleaseEvent((s, e) => Reply("channel released", e));
		pRCI.AttachDisconnectionEvent((s, e) => Reply("session closed", e));

		int iResult = pRCI.Connect(0, iPort, sAddress);
		Console.WriteLine("Connect to {0}:{1} returned {2}", sAddress, iPort, iResult);
		// Any nonzero result counts as failure, so no request is sent.
		if (iResult != 0)
		{
			Console.WriteLine("No recorder answers there; is the stand-in running?");
			return;
		}

		RecorderSession pSession = new RecorderSession { SessionID = 1, Username = "operator" };
		// The int that send returns is ignored. WaitOne(5000) gives up after 5 seconds and the
		// sequence goes on, so a late reply can release the next request's wait instead.
		Action<Func<int>> request = send => { send(); replied.WaitOne(5000); };
		request(() => pRCI.RequestRecorderConnect(pSession));
		request(() => pRCI.RequestRecorderChannelInit(new RecorderChannel { SessionID = 1, PCCard = 1, Port = 2, Slot = 3, Direction = 1, Path = "/recordings" }));
		// Built only after the channel-init wait, so it takes the channel from that reply. If no
		// reply came within 5 seconds, it uses 0.
		RecorderChannel pChannel = new RecorderChannel { Channel = channel };
		request(() => pRCI.RequestRecorderRecordInit(new RecorderRecord { Channel = channel, SubPath = "example", RecordId = "take-1", RecordLength = 60 }));
		request(() => pRCI.RequestRecorderRecordStart(pChannel));
		// Keeps the recording running for about one second before it is stopped.
		Thread.Sleep(1000);
		request(() => pRCI.RequestRecorderRecordStop(pChannel));
		request(() => pRCI.RequestRecorderChannelStatus(pChannel));
		request(() => pRCI.RequestRecorderMetaAction(new RecorderData { Channel = channel, Data = "caller=42;topic=example" }));
		request(() => pRCI.RequestRecorderChannelRelease(pChannel));
		request(() => pRCI.RequestRecorderDisconnect(pSession));
		pRCI.Disconnect();
	}
}
