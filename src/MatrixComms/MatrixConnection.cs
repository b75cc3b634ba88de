using matrixsocket;
using System;

namespace MatrixComms
{
	[Serializable]
	public class MatrixConnection
	{
		// Class variables for new style Connection Pool
		UInt16 iCurrentSystemNo;			// Where this Matrix View currently points to. (Control Connection)
		string sCurrentSystemName;			// What is the current system name
		byte[] abCurrentConnection;			// Connection is made to which connection! Actual Connection.
		string sIPAddress;					// what IP Address to connect to.
		MMatrixSocket cIPConnection;
		
		// Connection methods
		// Sending Message via the connection pool - common for IP, RS232 or RS485
		protected UInt16 Send(Message pNetMessage)
		{
			// 1 when the whole frame went out, 0 when the write failed and the socket was marked
			// closed.
			return (UInt16)(cIPConnection.Send(pNetMessage.ToDataram()) ? 1 : 0);
		}

		// Receive network Messages from the connection pool - independant of IP, RS232 or RS485
		// Returns 0 indicates NO data, >0 for received data & -1 for no connection.
		protected short Receive(Message pNetMessage)
		{
			byte[] aMessage = null;
			short iLength = 0;

			if (cIPConnection.ConnectionOK())
			{
				aMessage = cIPConnection.Recv();
				if (aMessage != null)
				{
					// ToNetMessage gives 0 for a frame it refuses, so that reads as no data here.
					iLength = (short)pNetMessage.ToNetMessage(aMessage);
				}
				// puke! there's NO data!
				else
				{
					iLength = 0;
				}
			}
			else
			{
				iLength = -1;
			}

			return iLength;
		}

		// Connect to an IP device - mainly MX1616 (1 for (IP) Users on SCS & RS232 Tails on Eth0x & Eth1x)
		protected int PortConnect(UInt16 iUserPort, UInt16 iCSUPort, string sIPAddress)
		{
			cIPConnection = new MMatrixSocket();
			int iResult = 0;			// 0 = success for Connection methods!!
			// Gives the socket error code, or 0 on success; on failure the socket is disposed, yet
			// the address below is still kept.
			iResult = cIPConnection.Connect(iCSUPort, sIPAddress);
			if (iResult != 0)
			{
				cIPConnection.__dtor();
			}

			this.sIPAddress = sIPAddress;
			
			return iResult;
		}

		// THIS IS NOT THE MATRIX CONNECTION!!! IT's the RS485 connection - not implemented with .Net
		protected UInt16 PortConnect(byte iSystem)
		{
			return 0;
		}

		// This doesn't handle the PC connections (Host only, PC disconnects when object is destroyed)
		// FOR RS485/RS232 connections only
		protected void PortDisconnect()
		{
			// Null until PortConnect has run once.
			if (cIPConnection != null)
			{
				cIPConnection.Disconnect();
				cIPConnection.__dtor();
			}
		}


		protected string IPAddress
		{
			get
			{
				return sIPAddress;
			}
		}
	}
}
