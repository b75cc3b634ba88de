/*
 * Event arguments listing GPIO card actions, read in order or by card index.
 */
using System;
using System.Collections;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIGPIOCardEventArgs : HCIEventArgs
	{
		private UInt16		iCardCount=0;
		private UInt16		iCount=0;
		private ArrayList	pGPIO_SFOCardStatus=null;
		private GPIO_SFOCardAction	pCardAction=null;
		
		public UInt16 GetCardCount()
		{
			return iCardCount;
		}
		/// <summary>
		/// Forward cursor bounded by iCardCount; it returns null after the last card and never
		/// rewinds.
		/// </summary>
		public GPIO_SFOCardAction SelectCard()
		{
			
			if (iCount < iCardCount) 
			{
				pCardAction = pGPIO_SFOCardStatus[iCount] as GPIO_SFOCardAction;
				iCount ++;
				return pCardAction;
			}
			return null; 
		}

		/// <summary>
		/// Does not move iCount. Both Select methods store their result in pCardAction, so that
		/// field holds the last card fetched.
		/// </summary>
		public GPIO_SFOCardAction SelectCard(byte iCard)
		{
			pCardAction = pGPIO_SFOCardStatus[iCard] as GPIO_SFOCardAction;
			return (pCardAction);
		}

		
	}
}
