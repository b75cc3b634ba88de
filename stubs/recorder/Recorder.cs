// Stand-in for the digital audio recorder behind the matrix's CSU port, a device these machines lack.
// It listens on the address and port it is given, takes RCI connections and answers each request with
// values computed from the request and from what it keeps (sessions, channels, recordings, plays,
// groups, switches, redundancy, meta data). A line typed on its console sends the recorder's own messages:
//   logon <reason>                                logoff <reason>
//   text <class> <code> <message>                 acl <channel> <acl>
//   san <channel> <errors> <status>               silence <channel> <0|1> <position> <msecs>
//   error <channel> <type> <state>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RecorderStandIn
{
	public class Recorder
	{
		// Channel states in the recorder status
		const byte Idle = 0, Recording = 1, RecordPaused = 2, Playing = 3, PlayPaused = 4;
		const int PartLength = 720;

		class Channel
		{
			public byte Card, Port, Slot, Direction, State;
			public ushort Session;
			public string RecordId = "", Created = "", Meta = "";
			public uint StartPoint, Duration;
			public DateTime Since;
		}

		readonly Dictionary<ushort, string> sessions = new Dictionary<ushort, string>();
		readonly Dictionary<ushort, DateTime> opened = new Dictionary<ushort, DateTime>();
		readonly SortedDictionary<ushort, Channel> channels = new SortedDictionary<ushort, Channel>();
		readonly Dictionary<ushort, List<ushort>> groups = new Dictionary<ushort, List<ushort>>();
		readonly HashSet<int> switches = new HashSet<int>();
		readonly List<NetworkStream> clients = new List<NetworkStream>();
		ushort lastChannel;
		byte activeSide;
		DateTime booted = DateTime.Now;
		TcpListener listener;

		public static void Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.WriteLine("usage: Recorder <host> <port>");
				return;
			}
			Recorder recorder = new Recorder();
			Console.WriteLine("recorder listening on {0}:{1}", args[0], recorder.Start(args[0], int.Parse(args[1])));
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!recorder.Command(line))
				{
					Console.WriteLine("not understood: {0}", line);
				}
			}
			Thread.Sleep(Timeout.Infinite);
		}

		// Starts listening; returns the port (port 0 takes a free one)
		public int Start(string host, int port)
		{
			listener = new TcpListener(IPAddress.Parse(host), port);
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		public void Stop()
		{
			listener.Stop();
			lock (this)
			{
				clients.ForEach(c => c.Close());
			}
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					NetworkStream stream = listener.AcceptTcpClient().GetStream();
					lock (this)
					{
						clients.Add(stream);
					}
					new Thread(() => Serve(stream)) { IsBackground = true }.Start();
				}
			}
			catch (Exception)
			{
				// stopped
			}
		}

		// One frame: 'Z', 0x0F, the frame's length, message ID, flags, data, two CRC bytes
		void Serve(NetworkStream stream)
		{
			StringBuilder meta = null;
			try
			{
				while (true)
				{
					byte[] header = new byte[4];
					stream.ReadExactly(header);
					byte[] body = new byte[((header[2] << 8) | header[3]) - 4];
					stream.ReadExactly(body);
					if (body.Length < 6 || body[0] != 0x96)
					{
						continue;   // a ping, or not the recorder's
					}
					lock (this)
					{
						Handle(stream, body[1], body.Skip(2).Take(body.Length - 4).ToArray(), ref meta);
					}
				}
			}
			catch (Exception)
			{
				lock (this)
				{
					clients.Remove(stream);
				}
			}
		}

		static ushort W(byte[] d, int i)
		{
			return (ushort)((d[i] << 8) | d[i + 1]);
		}

		static uint L(byte[] d, int i)
		{
			return (uint)((W(d, i) << 16) | W(d, i + 2));
		}

		static string S(byte[] d, int i, int length)
		{
			return Encoding.Latin1.GetString(d, i, Math.Max(0, Math.Min(length, d.Length - i)));
		}

		static uint Seconds(DateTime since)
		{
			return (uint)(DateTime.Now - since).TotalSeconds;
		}

		// d is the message data as RCI lays it out: 0x01, sub ID, then the request's fields
		void Handle(NetworkStream stream, byte flags, byte[] d, ref StringBuilder meta)
		{
			byte second = d.Length > 2 ? d[2] : (byte)0;
			Channel c;
			switch (d[1])
			{
				case 0x00:
					ushort session = W(d, 2);
					bool taken = sessions.ContainsKey(session);
					if (!taken)
					{
						sessions[session] = S(d, 5, d[4]);
						opened[session] = DateTime.Now;
					}
					Send(stream, new Reply(0x00).W(session).W(taken ? 1 : 0));
					break;
				case 0x01:
					Send(stream, new Reply(0x01).W(W(d, 2)).W(sessions.Remove(W(d, 2)) ? 0 : 1));
					break;
				case 0x02:
					ushort channel = 0;
					if (sessions.ContainsKey(W(d, 6)))
					{
						channel = ++lastChannel;
						channels[channel] = new Channel { Card = d[2], Port = d[3], Slot = d[4], Direction = d[5], Session = W(d, 6) };
					}
					Send(stream, new Reply(0x02).B(d[2]).B(d[3]).B(d[4]).B(d[5]).W(channel));
					break;
				case 0x03:
					Send(stream, new Reply(0x03).W(channels.Remove(W(d, 2)) ? W(d, 2) : 0));
					break;
				case 0x05:
					channels.TryGetValue(W(d, 3), out c);
					if (c != null)
					{
						if (c.State == Recording && second != 1)
						{
							c.Duration += Seconds(c.Since);
						}
						if (second == 0)
						{
							c.Created = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							c.StartPoint = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
							c.Duration = 0;
							c.RecordId = S(d, 14 + d[13], d.Length);
						}
						else if (second == 1 && c.State != Recording)
						{
							c.Since = DateTime.Now;
						}
						c.State = second == 1 ? Recording : second == 3 ? RecordPaused : Idle;
					}
					Send(stream, new Reply(0x05, second).W(W(d, 3)).W(c == null ? 1 : 0).S(c == null ? "" : c.Created).B(0));
					break;
				case 0x06:
					channels.TryGetValue(W(d, 3), out c);
					if (c != null)
					{
						if (second == 0)
						{
							c.StartPoint = L(d, 5);
							c.Duration = L(d, 11) > L(d, 5) ? L(d, 11) - L(d, 5) : 0;
							c.RecordId = S(d, 20 + d[19], d.Length);
						}
						c.State = second == 1 ? Playing : second == 3 ? PlayPaused : Idle;
					}
					Send(stream, new Reply(0x06, second).W(W(d, 3)).W(c == null ? 1 : 0));
					break;
				case 0x07:
					Reply status = new Reply(0x07, second).W(W(d, 3));
					if (second == 0)
					{
						// a session: the channels it holds and how long it has been open
						bool known = sessions.ContainsKey(W(d, 3));
						status.W(known ? 0 : 1).L((uint)channels.Values.Count(x => x.Session == W(d, 3))).L(known ? Seconds(opened[W(d, 3)]) : 0);
					}
					else if (channels.TryGetValue(W(d, 3), out c))
					{
						status.W(0).L(c.StartPoint).L(c.Duration + (c.State == Recording ? Seconds(c.Since) : 0));
					}
					else
					{
						status.W(1).L(0).L(0);
					}
					Send(stream, status.B(0));
					break;
				case 0x08:
					int place = (d[3] << 16) | (d[4] << 8) | d[5];
					if (second == 0)
					{
						switches.Add(place);
					}
					Send(stream, new Reply(0x08, second).B(d[3]).B(d[4]).B(d[5]).B(switches.Contains(place) ? 0 : 1));
					break;
				case 0x09:
					// Condition: the active side, or the result; Duration: the uptime
					int result = 0;
					if (second == 0 || second == 1)
					{
						activeSide = second == 1 ? d[3] : activeSide;
						result = activeSide;
					}
					else if (second == 2)
					{
						booted = DateTime.Now;
					}
					else if (second == 5)
					{
						result = IPAddress.TryParse(S(d, 3, d.Length - 3).Split('\0')[0], out _) ? 0 : 1;
					}
					Send(stream, new Reply(0x09, second).W(0).W(result).L(0).L(Seconds(booted)).B(0));
					break;
				case 0x0A:
					c = channels.Values.FirstOrDefault(x => x.Card == d[2] && x.Port == d[3] && x.Slot == d[4] && x.Direction == d[5]);
					string user = c != null && sessions.ContainsKey(c.Session) ? sessions[c.Session] : null;
					Send(stream, new Reply(0x0A).W(c == null ? 0 : c.Session).W(user == null ? 1 : 0).S(user ?? ""));
					break;
				case 0x0B:
					Send(stream, new Reply(0x0B).W(channels.ContainsKey(W(d, 2)) ? 0 : 1).W(W(d, 2)).L(W(d, 4)).S(S(d, 6, W(d, 4))));
					break;
				case 0x0C:
					if ((flags & 0x10) != 0)
					{
						meta = new StringBuilder();
					}
					meta.Append(S(d, 6, W(d, 4)));
					if (flags == 0x10 || flags == 0x08)
					{
						if (channels.TryGetValue(W(d, 2), out c))
						{
							c.Meta = meta.ToString();
						}
						SendMeta(stream, W(d, 2), c == null ? "" : c.Meta);
					}
					break;
				case 0x0D:
					List<ushort> members = new List<ushort>();
					ushort group = W(d, 3);
					bool done;
					if (second == 0)
					{
						for (int i = 18; i + 1 < d.Length && W(d, i) != 0; i += 2)
						{
							members.Add(W(d, i));
						}
						done = sessions.ContainsKey(W(d, 3)) && members.All(channels.ContainsKey);
						group = done ? ++lastChannel : (ushort)0;
						if (done)
						{
							groups[group] = members;
						}
					}
					else
					{
						done = groups.Remove(group, out members);
						members = members ?? new List<ushort>();
					}
					Reply formed = new Reply(0x0D, second).W(group).W(done ? 0 : 1).W(members.Count);
					members.ForEach(m => formed.W(m));
					Send(stream, formed);
					break;
				case 0x0E:
					List<byte> entries = new List<byte>();
					foreach (KeyValuePair<ushort, Channel> e in channels)
					{
						entries.AddRange(new Reply().B(e.Value.Card).B(e.Value.Port).B(e.Value.Slot).B(e.Value.Direction).B(e.Value.State).W(e.Key).S(e.Value.RecordId).Data);
					}
					for (int at = 0; at == 0 || at < entries.Count; at += PartLength)
					{
						int length = Math.Min(PartLength, entries.Count - at);
						Reply part = new Reply(0x0E).W(length);
						part.Data.AddRange(entries.Skip(at).Take(length));
						Send(stream, part.Flags(at == 0, at + PartLength >= entries.Count));
					}
					break;
			}
		}

		// The meta data, back in RequestRecorderMetaAction's own layout
		void SendMeta(NetworkStream stream, ushort channel, string text)
		{
			for (int at = 0; at == 0 || at < text.Length; at += PartLength)
			{
				int length = Math.Min(PartLength, text.Length - at);
				bool last = at + PartLength >= text.Length;
				Reply part = new Reply(0x0C).W(channel).W(length);
				part.Data.AddRange(Encoding.Latin1.GetBytes(text.Substring(at, length)));
				if (last)
				{
					part.W(text.Length);
				}
				Send(stream, part.Flags(at == 0, last));
			}
		}

		// A line of the console: one of the recorder's own messages, to every connection
		public bool Command(string line)
		{
			string[] w = line.Trim().Split(' ', 2);
			string[] a = w.Length > 1 ? w[1].Split(' ') : new string[0];
			Func<int, ushort> n = i => ushort.Parse(a[i]);
			Func<int, string> rest = i => string.Join(" ", a.Skip(i));
			Reply message;
			try
			{
				switch (w[0])
				{
					case "logon": message = new Reply(0x04, 0).W(n(0)); break;
					case "logoff": message = new Reply(0x04, 1).W(n(0)); break;
					case "text": message = new Reply(0x0B).W(n(0)).W(n(1)).L(0).S(rest(2)); break;
					case "acl": message = new Reply(0x0F).W(n(0)).S(rest(1)); break;
					case "san": message = new Reply(0x10).W(n(0)).L(uint.Parse(a[1])).B(n(2)); break;
					case "silence": message = new Reply(0x11).W(n(0)).B(n(1)).L(uint.Parse(a[2])).W(n(3)); break;
					case "error": message = new Reply(0x12).W(n(0)).B(n(1)).B(n(2)); break;
					default: return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			lock (this)
			{
				clients.ToList().ForEach(c => Send(c, message));
			}
			return true;
		}

		void Send(NetworkStream stream, Reply reply)
		{
			try
			{
				stream.Write(reply.Frame());
			}
			catch (IOException)
			{
				clients.Remove(stream);
			}
		}

		// A message as RCI reads it: ID 0x96, flags, 0x01, sub ID, the second ID where it has one, the fields
		class Reply
		{
			public readonly List<byte> Data = new List<byte>();
			byte flags = 0x08;

			public Reply()
			{
			}

			public Reply(byte sub, int second = -1)
			{
				Data.AddRange(new byte[] { 0x01, sub });
				if (second >= 0)
				{
					Data.Add((byte)second);
				}
			}

			public Reply B(int v) { Data.Add((byte)v); return this; }
			public Reply W(int v) { Data.Add((byte)(v >> 8)); Data.Add((byte)v); return this; }
			public Reply L(uint v) { W((int)(v >> 16)); return W((int)(v & 0xFFFF)); }
			public Reply S(string s) { B(s.Length); Data.AddRange(Encoding.Latin1.GetBytes(s)); return this; }

			// The flags of a part: 0x10 alone, 0x11 first of several, 0x01 between, 0x08 last
			public Reply Flags(bool first, bool last)
			{
				flags = (byte)(first ? (last ? 0x10 : 0x11) : (last ? 0x08 : 0x01));
				return this;
			}

			public byte[] Frame()
			{
				int length = Data.Count + 8;
				List<byte> frame = new List<byte> { (byte)'Z', 0x0F, (byte)(length >> 8), (byte)length, 0x96, flags };
				frame.AddRange(Data);
				frame.AddRange(new byte[] { 0x2E, 0x8D });
				return frame.ToArray();
			}
		}
	}
}
