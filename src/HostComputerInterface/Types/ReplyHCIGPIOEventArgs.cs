/*
 * Event arguments for one card number's pin states, read in order or by pin index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIGPIOEventArgs : HCIEventArgs
	{
		private UInt16		iCardNumber=0;
		private UInt16		iPinCount=0;
		private ArrayList	alPinStatus=null;
		private UInt16 iCount=0;
		
		public UInt16 GetCardNumber()
		{
			return iCardNumber;
		}
		/// <summary>
		/// Returns the pin at iCount and advances it until iPinCount is reached; after that every
		/// call returns null.
		/// </summary>
		public GPIO_SFOPinStatus SelectPin()
		{
			if (iCount < iPinCount) 
			{
				GPIO_SFOPinStatus pPinStatus = alPinStatus[iCount] as GPIO_SFOPinStatus;
				iCount ++;
				return pPinStatus;
			}
			return null; 
		}

		/// <summary>
		/// Indexed access ignores the cursor; an index outside the list makes ArrayList throw.
		/// </summary>
		public GPIO_SFOPinStatus SelectPin(UInt16 iPin)
		{
			return (alPinStatus[iPin] as GPIO_SFOPinStatus);
		}
	}
}
