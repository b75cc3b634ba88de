/*
 * Stores a system-info action: an id, a byte parameter count and a UInt16 parameter array. The
 * array is written through the set-only ActionParameter and read back through the get-only
 * ActionParametes, which share iParams.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class HCISysInfoAction
	{
		private byte		bParamCount=0;
		private UInt16		iActionId=0;
		private UInt16[]	iParams=null; 

		public UInt16[] ActionParameter
		{
			set
			{
				iParams = value;
			}
		}

		public UInt16 ActionId
		{
			get
			{
				return iActionId;
			}
			set
			{
				iActionId=value;
			}
		}

		public UInt16[] ActionParametes
		{
			get
			{
				return iParams;
			}
		}

		public byte ParamCount
		{
			get
			{
				return bParamCount;
			}
			set
			{
				bParamCount=value;
			}
		}

	}
}
