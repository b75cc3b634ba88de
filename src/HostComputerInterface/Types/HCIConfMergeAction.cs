/*
 * Mutable record for a conference merge action: a merge group, a byte action code and an array of
 * conference numbers. ConfCount is backed by bMergeCount, so it holds at most 255 and is never
 * checked against ConfList.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class HCIConfMergeAction
	{
		private byte bMergeGroup = 0;
		private byte bMergeCount = 0;
		private byte bAction = 0;
		private UInt16[] iConfList = null;

		public byte MergeGroup
		{
			get
			{
				return bMergeGroup;
			}
			set
			{
				bMergeGroup = value;
			}
		}

		public byte ConfCount
		{
			get
			{
				return bMergeCount;
			}
			set
			{
				bMergeCount = value;
			}
		}

		public UInt16[] ConfList
		{
			get
			{
				return iConfList;
			}
			set
			{
				iConfList = value;
			}
		}

		public byte MergeAction
		{
			get
			{
				return bAction;
			}
			set
			{
				bAction = value;
			}
		}
	}
}
