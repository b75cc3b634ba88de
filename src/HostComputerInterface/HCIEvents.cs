/*
 * Declares the callback signatures and event-argument types that carry replies from host and
 * recorder interfaces to subscribers. Each delegate pairs an object sender with one argument type,
 * so a handler receives the reply class for its kind of message. Several delegates share an
 * argument type, and the EMS master and global handlers take the base HCIEventArgs. The recorder
 * reply classes derive from RCIEventArgs and are marked serializable. Most add no members and
 * differ only by type; the logon reply adds a reason code, which the logoff reply inherits.
 */
using System;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.IO.Compression;

namespace HostComputerInterface
{
#region Reply delegates
	public delegate void ReplyHandler(object sender, ReplyHCIEventArgs e);

	/// <summary>
	/// Shares ReplyHCIEventArgs with ReplyHandler and ReplyDisconnectionHandler, so the argument
	/// type alone does not tell a handler which of the three events fired; the event it was
	/// attached to does.
	/// </summary>
	public delegate void ReplyConnectionHandler(object sender, ReplyHCIEventArgs e);

	public delegate void ReplyDisconnectionHandler(object sender, ReplyHCIEventArgs e);

	public delegate void ReplyConfControlActionHandler(object sender, ReplyHCIConfControlActionEventArgs e);

	public delegate void ReplyConfMergeActionHandler(object sender, ReplyHCIConfMergeActionEventArgs e);

	public delegate void ReplyConferenceHandler(object sender, ReplyHCIConferenceEventArgs e);

	public delegate void ReplyTextHandler(object sender, ReplyRCITextEventArgs e);

	public delegate void ReplyQueryHandler(object sender, ReplyRCIQueryEventArgs e);

	public delegate void ReplyMetaHandler(object sender, ReplyRCIMetaEventArgs e);

	public delegate void ReplyStatusHandler(object sender, ReplyRCIStatusEventArgs e);

	public delegate void ReplyGroupHandler(object sender, ReplyRCIGroupEventArgs e);

	public delegate void ReplyPanelHandler(object sender, ReplyHCIPanelEventArgs e);

	public delegate void ReplyKeysetStatusHandler(object sender, ReplyHCIKeysetStatusEventArgs e);

	public delegate void ReplyKeysetOnOfflineStatusHandler(object sender, ReplyHCIKeysetOnOfflineStatusEventArgs e);

	public delegate void ReplyLoginRequestHandler(object sender, ReplyHCILoginRequestEventArgs e);
	public delegate void ReplyLogoffRequestHandler(object sender, ReplyHCILogoffRequestEventArgs e);
	public delegate void ReplyFirmwareStatusHandler(object sender, ReplyHCIFirmwareStatusEventArgs e);

	public delegate void ReplyMapFileHandler(object sender, ReplyHCIMapFileEventArgs e);

	public delegate void ReplySwitchHandler(object sender, ReplyRCISwitchEventArgs e);

	public delegate void ReplySwitchStatusHandler(object sender, ReplyHCISwitchStatusEventArgs e);

	public delegate void ReplyDualHandler(object sender, ReplyRCIDualEventArgs e);

	public delegate void ReplyPlayHandler(object sender, ReplyRCIPlayEventArgs e);

	public delegate void ReplyLogonHandler(object sender, ReplyRCILogonEventArgs e);

	public delegate void ReplyRCISilenceEventHandler(object sender, ReplyRCISilenceEventArgs e);

	public delegate void ReplyRecordHandler(object sender, ReplyRCIRecordEventArgs e);

	public delegate void ReplyAudioInitHandler(object sender, ReplyRCIAudioInitEventArgs e);

	public delegate void ReplyChannelInitHandler(object sender, ReplyRCIChannelInitEventArgs e);

	public delegate void ReplyChannelReleaseHandler(object sender, ReplyRCIChannelReleaseEventArgs e);

	public delegate void ReplyRoleSelectHandler(object sender, ReplyHCIRoleSelectEventArgs e);

	public delegate void ReplyVoxLevelHandler(object sender, ReplyHCIVoxLevelEventArgs e);

	public delegate void ReplyRCISanEventHandler(object sender, ReplyRCISanRestoreEventArgs e);

	public delegate void ReplyLogoffHandler(object sender, ReplyRCILogoffEventArgs e);

	public delegate void ReplyRCIErrorEventHandler(object sender, ReplyRCIRecorderErrorEventArgs e);

	public delegate void ReplyInputLevelHandler(object sender, ReplyHCIInputLevelEventArgs e);

	public delegate void ReplyOutputLevelHandler(object sender, ReplyHCIOutputLevelEventArgs e);

	public delegate void ReplyXPointHandler(object sender, ReplyHCIXPointEventArgs e);

	public delegate void ReplyXPointLevelHandler(object sender, ReplyHCIXPointLevelEventArgs e);

	/// <summary>
	/// Takes the base HCIEventArgs rather than a derived reply class, as ReplyGlobalHandler does,
	/// so a handler sees only the members common to every HCI argument type.
	/// </summary>
	public delegate void ReplyEMSMasterHandler(object sender, HCIEventArgs e);

	public delegate void ReplyGlobalHandler(object sender, HCIEventArgs e);

	public delegate void ReplyCallStatusHandler(object sender, ReplyHCICallStatusEventArgs e);

	public delegate void ReplyISDNUsageHandler(object sender, ReplyHCIISDNUsageEventArgs e);

	public delegate void ReplyRecorderStatusHandler(object sender, ReplyRCIRecorderStatusEventArgs e);

	public delegate void ReplyVenixStatusHandler(object sender, ReplyHCIVenixStatusEventArgs e);

	/// <summary>
	/// Recorder connection and disconnection both use ReplyRCIRecorderConnEventArgs, so one method
	/// with this signature can be attached to either event.
	/// </summary>
	public delegate void ReplyRecorderConnectionHandler(object sender, ReplyRCIRecorderConnEventArgs e);

	public delegate void ReplyRecorderDisconnectHandler(object sender, ReplyRCIRecorderConnEventArgs e);

	public delegate void ReplyGPIOHandler(object sender, ReplyHCIGPIOEventArgs e);

	public delegate void ReplyGPIOCardHandler(object sender, ReplyHCIGPIOCardEventArgs e);

	public delegate void ReplyActionHandler(object sender, ReplyHCIActionEventArgs e);

	public delegate void ReplyTimeHandler(object sender, ReplyHCITimeEventArgs e);

	public delegate void ReplyRemoteKeyHandler(object sender, ReplyHCIRemoteKeyEventArgs e);

	public delegate void ReplyCPUHandler (object sender, ReplyHCICPUEventArgs e);

	public delegate void ReplyRCUHandler (object sender, ReplyHCIRCUEventArgs e);

	public delegate void ReplyMatrixStatusHandler(object sender, ReplyHCIMatrixStatusEventArgs e);

	public delegate void ReplySysCardHandler (object sender, ReplyHCISysCardEventArgs e);

	public delegate void ReplyBCastHandler(object sender, ReplyHCIBCastEventArgs e);

#endregion Reply delegates

#region Request delegates

	/// <summary>
	/// The only request delegate; its argument derives from RCIEventArgs like the recorder reply
	/// arguments, so a handler reads the same base members.
	/// </summary>
	public delegate void RequestRecorderACLChangeHandler(object sender, RequestRecorderACLChangeEventArgs e);

#endregion

#region Reply event arguments

	/// <summary>
	/// Serializable covers only this class; a field-based serializer also needs RCIEventArgs to be
	/// serializable, and it writes private fields such as the one below along with the instance.
	/// </summary>
	[Serializable]
	public class ReplyRCIChannelInitEventArgs : RCIEventArgs
	{
		private RecorderChannel pRecorderChannel;
	}

	[Serializable]
	public class ReplyRCILogonEventArgs : RCIEventArgs
	{
		/// <summary>
		/// Unsigned 16-bit reason code, so it ranges from 0 to 65535 and stays 0 until Reason is
		/// set.
		/// </summary>
		private ushort iReason;

		/// <summary>
		/// Pass-through property with no validation: any ushort is stored and returned unchanged.
		/// ReplyRCILogoffEventArgs inherits it, so logoff replies report their reason through this
		/// same member.
		/// </summary>
		public ushort Reason
		{
			get
			{
				return iReason;
			}

			set
			{
				iReason = value;
			}
		}
	}

	[Serializable]
	public class ReplyRCIQueryEventArgs : RCIEventArgs
	{
		private RecorderQueryReply pRecorderQueryReply;
	}

	[Serializable]
	public class ReplyRCISwitchEventArgs : RCIEventArgs
	{
		private RecorderSwitchReply pRecorderSwitchReply;
	}

	/// <summary>
	/// Adds no members; handlers read all data through RCIEventArgs, and the distinct type is what
	/// separates this reply from the others.
	/// </summary>
	[Serializable]
	public class ReplyRCIRecorderConnEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class RequestRecorderACLChangeEventArgs : RCIEventArgs
	{
	}

	/// <summary>
	/// Like the other empty classes that follow, adds nothing to RCIEventArgs; a handler that
	/// branches on reply kind can test the runtime type, since each class is distinct even when its
	/// members are identical.
	/// </summary>
	[Serializable]
	public class ReplyRCITextEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIStatusEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCISilenceEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCISanRestoreEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIRecorderStatusEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIRecorderErrorEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIRecordEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIPlayEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIMetaEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIGroupEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIDualEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIChannelReleaseEventArgs : RCIEventArgs
	{
	}

	[Serializable]
	public class ReplyRCIAudioInitEventArgs : RCIEventArgs
	{
	}

	/// <summary>
	/// Derives from the logon reply rather than directly from RCIEventArgs, so it carries Reason
	/// too; a handler accepting ReplyRCILogonEventArgs also accepts a logoff instance, and an
	/// is-test for the logon type is true for logoff objects as well.
	/// </summary>
	[Serializable]
	public class ReplyRCILogoffEventArgs : ReplyRCILogonEventArgs
	{
	}

#endregion
}
