/*
 * ConfStatus collects a conference's ports. Callers set the number, call SetPortCount to create
 * the list, then add ports; readers walk them with GetPort(). ReplyHCIConferenceEventArgs only
 * returns one ConfStatus.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ConfStatus
	{
		private		UInt16		iConfNo=0;
		private		UInt16		iPortCount=0;
		private		ArrayList	alPortList=null;
		private		UInt16		iCount=0;

		
		public UInt16 GetConfNo()
		{
			return iConfNo;
		}
		public UInt16 GetPortCount()
		{
			return iPortCount;
		}
		public Port GetPort(UInt16 iPort)
		{
			return (alPortList[iPort] as Port);
		}	

		/// <summary>
		/// The cursor is bounded by iPortCount, so all of those ports must be added before reading.
		/// It returns null past the end and never resets.
		/// </summary>
		public Port GetPort()
		{
			if (iCount < iPortCount) 
			{
				Port pPort = alPortList[iCount] as Port;
				iCount ++;
				return (pPort);
			}
			return null;
		}

		public void SetConfNo(UInt16 confNo)
		{
			iConfNo = confNo;
		}

		/// <summary>
		/// Replaces the list and drops any ports already added. Until this has been called the list
		/// is null, so AddPortToList throws.
		/// </summary>
		public void SetPortCount(UInt16 portCount)
		{
			iPortCount = portCount;
			alPortList = new ArrayList (iPortCount);
		}

		public void AddPortToList(Port port)
		{
            alPortList.Add(port);
		}
	}
	[Serializable]
	public class ReplyHCIConferenceEventArgs : HCIEventArgs
	{
		ConfStatus pConfStatus = null;

		public ConfStatus GetConferenceStatus()
		{
			return (pConfStatus);
		}
	}

}
