/*
 * Read-only matrix status reply holding one flag, InMainMode, which defaults to false and is
 * marshalled as a single byte.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCIMatrixStatusEventArgs : HCIEventArgs
	{
		private bool bMode = false;

		public bool InMainMode
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return bMode;
			}
		}		
	}
}
