/*
 * Event arguments that return one HCIUserLogin object, or null if none was assigned.
 */
using System;

namespace HostComputerInterface
{
	[Serializable]
	public class ReplyHCILoginRequestEventArgs : HCIEventArgs
	{
		HCIUserLogin cHCIUserLogin = null;

		public HCIUserLogin GetLoginData()
		{
			return cHCIUserLogin;
		}
	}
}
