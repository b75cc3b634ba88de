/*
 * A TCP client that exchanges framed messages. Each frame is a 4-byte header ('Z', 0x0f, then the
 * big-endian total frame length), the message, and two fixed trailing bytes. Connect must come
 * first, because it sets networkStream, which Read and Peek use, and it sets state to 3. Send
 * moves state to 4, and any socket error in Read, Write or Peek drops it to 0. Ping and
 * ConnectionOK act only in states 3 or 4, while last_tx and last_rx hold the times of the last
 * send and receive.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;

namespace matrixsocket
{
	[Serializable]
	public class MMatrixSocket : TcpClient
	{
		// Var Def
	    private TcpClient tcpClient;
	    public NetworkStream networkStream;
	    int state;
	    int last_tx;
	    int last_rx;
	    int retry_counter;
	    string sCurrentIP;
	    ushort iCurrentHost;
	    TcpClient pTcpClient;
	    FileStream fs1; 
	    StreamWriter sw1;
	   
	    public unsafe void Ping()
	    {
	    	// Message Ping
	    	byte[] aMessage;
	    	aMessage = new byte[6];
	    	aMessage.Initialize();
	  
	    	// Nothing is sent after a failure has set state to 0.
	    	if((state == 3)||(state == 4))
	    	{
		    	aMessage[0] = (byte)'Z';
		    	aMessage[1] = 0x0f;
		    	aMessage[2] = 0x00;
		    	// The total length is 6 because the frame carries no message, only the header and
		    	// the two trailing bytes.
		    	aMessage[3] = 0x06;
					aMessage[4] = 0x2e; //crcl
					aMessage[5] = 0x8d; //crc2

		    	Write(aMessage);
			    last_tx = Module.time(null); // Get time
			    // The first transmission also seeds last_rx, so it is not left at zero while
			    // nothing has been received.
			    if(last_rx == 0)
			    {
			       last_rx = last_tx;
			    }
	   		}
	    }
		
		public int Connect(ushort iHostPort, string sIPAddress)
	    {	
	       int rValue = 0;   
				try
				{
					// On failure, state and the stored address stay unchanged and the
					// SocketException's ErrorCode is returned instead of 0.
					base.Connect(sIPAddress, iHostPort);
					networkStream = GetStream();
					state = 3;
					sCurrentIP = sIPAddress;
					iCurrentHost = iHostPort;
				}
				catch (SocketException e)
				{
					rValue = e.ErrorCode;
				}
				return rValue; 
	    }	

		// true while connected; false once closed here or by the peer
		public bool ConnectionOK()
		{
			try
			{
				// Readable with zero bytes available means the peer closed the connection; any
				// exception, such as a closed socket, also yields false.
				return (state == 3 || state == 4) && Client.Connected && !(Client.Poll(0, SelectMode.SelectRead) && Client.Available == 0);
			}
			catch (Exception)
			{
				return false;
			}
		}

		// Non-blocking: the message of one whole frame, or null while none is waiting
		public unsafe byte[] Recv()
		{
			byte[] header = new byte[4];
			// The header is only peeked, so a partial frame stays queued for the next call.
			if (Peek(header) < 4)
			{
				return null;
			}
			// Header bytes 0x00,0x0A give a 10-byte frame carrying a 4-byte message.
			byte[] frame = new byte[(header[2] << 8) | header[3]];
			if (Peek(frame) < frame.GetLength(0))
			{
				return null;
			}
			// Data is consumed only once the whole frame is known to be waiting.
			Read(frame);
			last_rx = Module.time(null); // Get time
			// This drops the 4 header bytes and 2 trailing bytes; a 10-byte frame yields the 4
			// bytes at offsets 4 to 7.
			byte[] aMessage = new byte[frame.GetLength(0) - 6];
			Array.Copy(frame, 4, aMessage, 0, aMessage.GetLength(0));
			return aMessage;
		}

		public void __dtor()
		{
			state = 0;
			base.Dispose();
		}

	    public void Disconnect()
	    {
				try
				{
	     			// Exceptions are swallowed, so this can be called on an already closed client.
	     			if (networkStream != null) networkStream.Close(); 
	        		base.Close(); // Disconnect the socket
				} catch(Exception)
				{
				}	       
	    }

  	[return: MarshalAs(UnmanagedType.U1)]
	    public unsafe bool Send(byte[] aMessage)
	    {
	        // add CRC
	        byte[] frame;
	        // A 3-byte message gives a 9-byte frame: frame[3] is 0x09, the message fills offsets 4
	        // to 6, and the fixed bytes fill 7 and 8.
	        frame= new byte[aMessage.GetLength(0)+6];
	        frame.Initialize();

	        frame[0] = (byte)'Z';
	        frame[1] = 0x0f;
	        frame[2] =(byte)(aMessage.GetLength(0)+6 >> 8);
	        frame[3] = (byte)((aMessage.GetLength(0)+6) & 0xff);


	        Array.Copy(aMessage,0,frame,4,aMessage.GetLength(0));

	        frame[aMessage.GetLength(0)+4] = 0x2e;
	        frame[aMessage.GetLength(0)+5] = 0x8d;
					
						if (!Write(frame))
						{
							// Write has already set state to 0, and the timestamps keep their old
							// values.
							return false;
						}
		    last_tx = Module.time(null); // Get time
		    if(last_rx == 0)
		    {
		       last_rx = last_tx;
		    }

				state = 4;  // connected
				retry_counter = 0;
				return true;
		}
	
	   	int Read(byte[] aMessage )
	    {
				int iRet = 0; 
				iRet=0;
				try
				{

					// Checking DataAvailable first makes this return 0 instead of blocking when
					// nothing is pending.
					if(networkStream.DataAvailable) // DataAvailable bytes pending
					{
						iRet = networkStream.Read(aMessage, 0, aMessage.GetLength(0)); //reads NetworkStream into aMessage byte[]
					}
				}
				catch (SocketException e)
		    {
		        state = 0; // Closed :--(
		        iRet = e.ErrorCode;
		    }
				catch (IOException)
		    {
		        state = 0; // Closed
		    }
		
			 	return iRet;
	    }    

	    bool Write(byte[] aMessage)
	    {
				try
			    {
		        ushort iLen;            
						iLen = (ushort)aMessage.GetLength(0);
						// This goes through the underlying Socket rather than networkStream.
						this.Client.Send(aMessage, 0, iLen, SocketFlags.None);
					}
		    catch (Exception)
		    {
		        state = 0;
		        return false;
		    }    	    
				return true;
	    }                
	    
		// Non-blocking read
	    int Peek(byte[] aMessage )
	    {
				int Ret;   
				Ret = 0;
				try
				{
					if(networkStream.DataAvailable) // DataAvailable bytes pending
					{
						// SocketFlags.Peek copies pending bytes, up to the array length, without
						// removing them.
						Ret = this.Client.Receive(aMessage, aMessage.GetLength(0), SocketFlags.Peek);  
					}
				} catch(SocketException)
				{
		        state = 0;
				}
				return Ret;           
	    }   
 	}//end class
}//end namespace
