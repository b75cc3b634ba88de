/*
 * Event arguments returning a map as a byte array, handed back itself rather than as a copy.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIMapFileEventArgs : HCIEventArgs
	{
		private byte[] mapData = null;

		public byte[] MapData
		{
			get 
			{
				return mapData;
			}
		}
	}
}
