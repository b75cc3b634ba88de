/*
 * Xunit tests of the MatrixComms messages. They check the byte layout NetMessage and RecMessage
 * write and read back, the refusal of arrays out of range or null, and how MultiMessage and
 * RCIMultiMessage join parts into one message with a summed length.
 */
using System;
using System.Linq;
using HostComputerInterface;
using MatrixComms;
using Xunit;

public class MessageTests
{
	[Fact]
	public void NetAndRecMessagesRoundTripThroughTheirDatarams()
	{
		NetMessage pNet = new NetMessage();
		pNet.SetMessageID(0x21);
		pNet.SetMessageFlags(0x08);
		pNet.SetPortNo(0x0102);
		pNet.SetUserNo(0x0304);
		pNet.SetMessageLength(6);
		byte[] abNet = pNet.ToDataram();
		// Layout: ID, flags, two zero bytes, then the port and user words high byte first. The
		// length set is not in the bytes; parsing the 8 bytes gives back 6.
		Assert.Equal(new byte[] { 0x21, 0x08, 0, 0, 0x01, 0x02, 0x03, 0x04 }, abNet);

		NetMessage pNetBack = new NetMessage();
		Assert.Equal(6, pNetBack.ToNetMessage(abNet));
		Assert.Equal(pNet.GetMessageLength(), pNetBack.GetMessageLength());
		Assert.Equal(abNet, pNetBack.ToDataram());

		RecMessage pRec = new RecMessage();
		pRec.SetMessageID(0x96);
		pRec.SetMessageFlags(0x08);
		pRec.SetMultiMessage(0x01);
		pRec.SetMessageSubID(0x05);
		pRec.SetRecordMessageID(0x02);
		pRec.SetMessage(3, new byte[] { 0x00, 0x07 });
		pRec.SetMessageLength(5);
		byte[] abRec = pRec.ToDataram();
		// Layout: ID, flags, multi byte, sub ID, record ID, then the data. Offset 3 of SetMessage
		// counts from the multi byte, and parsing the 7 bytes gives back 5.
		Assert.Equal(new byte[] { 0x96, 0x08, 0x01, 0x05, 0x02, 0x00, 0x07 }, abRec);

		RecMessage pRecBack = new RecMessage();
		Assert.Equal(5, pRecBack.ToNetMessage(abRec));
		Assert.Equal(0x05, pRecBack.GetMessageSubID());
		Assert.Equal(abRec, pRecBack.ToDataram());

		Message pMessage = new Message(abRec);
		Assert.Equal(abRec.Skip(2), pMessage.GetMessageData().Take(5));
		Assert.Equal(0x96, pMessage.GetMessageID());
		Assert.Equal(0x08, pMessage.GetMessageFlags());
	}

	[Fact]
	public void MessagesRefuseDataOutOfRange()
	{
		Assert.Equal(0, new NetMessage().ToNetMessage(new byte[1]));
		Assert.Equal(0, new RecMessage().ToNetMessage(new byte[837]));
		Assert.Throws<ArgumentException>(() => new Message(null));
	}

	[Fact]
	public void MultiPartMessagesJoinIntoTheWhole()
	{
		// parts: a two-byte data length, then the data
		MultiMessage pMulti = new MultiMessage();
		// Only the given length of 5 bytes is taken, so the trailing 0xFF is left out of the
		// whole.
		pMulti.AddMessage(new byte[] { 0, 3, (byte)'a', (byte)'b', (byte)'c', 0xFF }, 5);
		Assert.Equal(new byte[] { 0, 5, (byte)'a', (byte)'b', (byte)'c', (byte)'d', (byte)'e' }, pMulti.GetWholeMessage(new byte[] { 0, 2, (byte)'d', (byte)'e' }));

		// matrix parts: an ID, the data length, then the data
		RCIMultiMessage pRCIMulti = new RCIMultiMessage();
		pRCIMulti.AddMessage(new byte[] { 0, 7, 0, 2, (byte)'a', (byte)'b' }, 6);
		pRCIMulti.AddMessage(new byte[] { 0, 7, 0, 1, (byte)'c' }, 5);
		byte[] abWhole = pRCIMulti.GetWholeMessage(new byte[] { 0, 7, 0, 2, (byte)'d', (byte)'e' });
		// The two ID bytes are kept, and the length becomes the sum 2 + 1 + 2.
		Assert.Equal(new byte[] { 0, 7, 0, 5, (byte)'a', (byte)'b', (byte)'c', (byte)'d', (byte)'e' }, abWhole.Take(9));

		// recorder parts: 0x000F, two bytes, the data length, then the data
		RCIMultiMessage pRecorderMulti = new RCIMultiMessage();
		pRecorderMulti.AddMessage(new byte[] { 0, 0x0F, 0, 0, 0, 2, (byte)'a', (byte)'b' }, 8);
		abWhole = pRecorderMulti.GetWholeMessage(new byte[] { 0, 0x0F, 0, 0, 0, 3, (byte)'c', (byte)'d', (byte)'e', 0xFF });
		// With ID 0x000F, the length word sits after two more bytes, and the 0xFF past the stated
		// length of 3 is dropped.
		Assert.Equal(new byte[] { 0, 0x0F, 0, 0, 0, 5 }, abWhole.Take(6));
		Assert.Equal("abcde", new string(abWhole.Skip(6).Select(b => (char)b).ToArray()));
	}
}
