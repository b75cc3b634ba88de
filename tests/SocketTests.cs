/*
 * Checks MMatrixSocket's framing against a plain TcpListener peer. Each frame is 'Z', 0x0F, a
 * two-byte big-endian length, the payload, then 0x2E 0x8D, and the length counts the whole frame:
 * a 4-byte payload gives 0x000A, that is 10. Recv returns only whole payloads and returns null
 * while a frame is incomplete. The connection ends on Disconnect or when the peer closes.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using matrixsocket;
using Xunit;

public class SocketTests
{
	static byte[] ReadFrom(NetworkStream stream, int iLength)
	{
		byte[] aBuffer = new byte[iLength];
		stream.ReadExactly(aBuffer);
		return aBuffer;
	}

	static byte[] RecvWithin(MMatrixSocket pSocket)
	{
		// Polls Recv up to 200 times at 10 ms intervals, about two seconds, and returns null if no
		// whole payload arrives in that time.
		for (int i = 0; i < 200; i++)
		{
			byte[] aMessage = pSocket.Recv();
			if (aMessage != null)
			{
				return aMessage;
			}
			Thread.Sleep(10);
		}
		return null;
	}

	[Fact]
	public void FramesCrossTheSocketAsSendWritesThem()
	{
		TcpListener pPeer = new TcpListener(IPAddress.Loopback, 0);
		pPeer.Start();
		MMatrixSocket pSocket = new MMatrixSocket();
		Assert.Equal(0, pSocket.Connect((ushort)((IPEndPoint)pPeer.LocalEndpoint).Port, "127.0.0.1"));
		NetworkStream pStream = pPeer.AcceptTcpClient().GetStream();
		Assert.True(pSocket.ConnectionOK());

		Assert.True(pSocket.Send(new byte[] { 0x96, 0x08, 0x01, 0x02 }));
		Assert.Equal(new byte[] { (byte)'Z', 0x0F, 0x00, 0x0A, 0x96, 0x08, 0x01, 0x02, 0x2E, 0x8D }, ReadFrom(pStream, 10));
		pSocket.Ping();
		// Ping sends an empty frame, six bytes long.
		Assert.Equal(new byte[] { (byte)'Z', 0x0F, 0x00, 0x06, 0x2E, 0x8D }, ReadFrom(pStream, 6));

		// a frame arriving in two pieces is held back until it is whole
		pStream.Write(new byte[] { (byte)'Z', 0x0F, 0x00, 0x09, 0x96 });
		Thread.Sleep(100);
		Assert.Null(pSocket.Recv());
		// These bytes complete the first frame (length 9, payload 0x96 0x08 0x05) and also carry a
		// whole second frame; the two come back as separate Recv results.
		pStream.Write(new byte[] { 0x08, 0x05, 0x2E, 0x8D, (byte)'Z', 0x0F, 0x00, 0x07, 0x07, 0x2E, 0x8D });
		Assert.Equal(new byte[] { 0x96, 0x08, 0x05 }, RecvWithin(pSocket));
		Assert.Equal(new byte[] { 0x07 }, RecvWithin(pSocket));
		Assert.Null(pSocket.Recv());

		pSocket.Disconnect();
		Assert.False(pSocket.ConnectionOK());
		Assert.False(pSocket.Send(new byte[] { 0x96, 0x08 }));
		pPeer.Stop();
	}

	[Fact]
	public void ConnectionEndsWhenThePeerClosesOrIsAbsent()
	{
		TcpListener pPeer = new TcpListener(IPAddress.Loopback, 0);
		pPeer.Start();
		ushort iPort = (ushort)((IPEndPoint)pPeer.LocalEndpoint).Port;
		MMatrixSocket pSocket = new MMatrixSocket();
		Assert.Equal(0, pSocket.Connect(iPort, "127.0.0.1"));
		// The peer accepts and closes at once, and after 100 ms the socket must report the
		// connection gone. Once the listener stops, a new Connect to that port fails.
		pPeer.AcceptTcpClient().Close();
		Thread.Sleep(100);
		Assert.False(pSocket.ConnectionOK());
		pPeer.Stop();

		Assert.NotEqual(0, new MMatrixSocket().Connect(iPort, "127.0.0.1"));
	}
}
