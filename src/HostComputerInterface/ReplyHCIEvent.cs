/*
 * Gives each kind of host-computer reply its own small publisher class. A caller builds the
 * matching event-args object and passes it to that class's Send method, which forwards it to
 * whoever subscribed to the class's single event, with the publisher instance as sender. No class
 * holds state besides its subscriber list, and none checks, changes or stores the arguments. A
 * Send call with no subscribers does nothing, so replies sent before any listener attaches are
 * simply dropped.
 */
using System;

// ReplyHCIMapFileEvent
namespace HostComputerInterface
{
    [Serializable]
	public class ReplyHCIMapFileEvent  
	{
		/// <summary>
		/// This is a field-like event, so its subscribers live in a compiler-generated delegate
		/// field. Because the class is marked Serializable, a formatter that serializes fields will
		/// also try to serialize every subscriber's target object.
		/// </summary>
		public event ReplyMapFileHandler OnReply;
		/// <summary>
		/// Handlers run synchronously on the calling thread, in the order they subscribed. If one
		/// throws, the later handlers are skipped and the exception reaches the caller of this
		/// method.
		/// </summary>
		public void SendMapFileReply(ReplyHCIMapFileEventArgs e)  
		{
			// This null test is what turns a reply with no listeners into a no-op instead of a
			// NullReferenceException.
			if (OnReply != null)
				OnReply(this, e);
		}
	}

    // ReplyHCIXPointEvent
    [Serializable]
    public class ReplyHCIXPointEvent
	{
		/// <summary>
		/// This class uses the same event name, OnReply, as the map-file, action and generic reply
		/// classes. Subscribers therefore tell replies apart by which instance they attach to, not
		/// by the event name.
		/// </summary>
		public event ReplyXPointHandler OnReply;
		public void SendXPointReply(ReplyHCIXPointEventArgs e)  
		{
			if (OnReply != null)
				OnReply(this, e);
		}
	}

    // ReplyHCIActionEvent
    [Serializable]
    public class ReplyHCIActionEvent  
	{
		public event ReplyActionHandler OnReply;
		public void SendActionReply(ReplyHCIActionEventArgs e)  
		{
			if (OnReply != null)
				OnReply(this, e);
		}
	}
    // ReplyHCIConferenceEvent
    [Serializable]
    public class ReplyHCIConferenceEvent
    {
        /// <summary>
        /// From here on, each class picks its own event name, such as OnConfReply, so subscribing
        /// code must use the name of the specific class.
        /// </summary>
        public event ReplyConferenceHandler OnConfReply;
        public void SendConfReply(ReplyHCIConferenceEventArgs e)
        {
            if (OnConfReply != null)
                OnConfReply(this, e);
        }
    }

    // ReplyHCIGPIOCardEvent
    [Serializable]
    public class ReplyHCIGPIOCardEvent
    {
        /// <summary>
        /// This publisher is separate from the GPIO publisher below. A GPIO card reply and a GPIO
        /// reply go to different subscriber lists, and a listener on one never sees what is sent
        /// through the other.
        /// </summary>
        public event ReplyGPIOCardHandler OnGPIOCardReply;
        public void SendGPIOCardReply(ReplyHCIGPIOCardEventArgs e)
        {
            if (OnGPIOCardReply != null)
                OnGPIOCardReply(this, e);
        }
    }

    // ReplyHCIGPIOEvent
    [Serializable]
    public class ReplyHCIGPIOEvent  
	{
		public event ReplyGPIOHandler OnGPIOReply;
		public void SendGPIOReply(ReplyHCIGPIOEventArgs e)  
		{
			if (OnGPIOReply != null)
				OnGPIOReply(this, e);
		}
	}
	
    // ReplyHCIRemoteKeyEvent
    [Serializable]
    public class ReplyHCIRemoteKeyEvent  
	{
		public event ReplyRemoteKeyHandler OnRemoteKeyReply;
		public void SendRemoteKeyReply(ReplyHCIRemoteKeyEventArgs e)  
		{
			if (OnRemoteKeyReply != null)
				OnRemoteKeyReply(this, e);
		}
	}
	
    // ReplyHCIPanelEvent
    [Serializable]
    public class ReplyHCIPanelEvent  
	{
		public event ReplyPanelHandler OnPanelReply;
		public void SendPanelReply(ReplyHCIPanelEventArgs e)  
		{
			if (OnPanelReply != null)
				OnPanelReply(this, e);
		}
	}
	
    // ReplyHCIRCUEvent
    [Serializable]
    public class ReplyHCIRCUEvent  
	{
		public event ReplyRCUHandler OnRCUReply;
		public void SendRCUReply(ReplyHCIRCUEventArgs e)  
		{
			if (OnRCUReply != null)
				OnRCUReply(this, e);
		}
	}

    // ReplyHCIInputLevelEvent
    [Serializable]
    public class ReplyHCIInputLevelEvent
    {
        public event ReplyInputLevelHandler OnInputLevelReply;
        public void SendInputLevelReply(ReplyHCIInputLevelEventArgs e)
        {
            if (OnInputLevelReply != null)
                OnInputLevelReply(this, e);
        }
    }
    
    // ReplyHCIOutputLevelEvent
    [Serializable]
    public class ReplyHCIOutputLevelEvent  
	{
		public event ReplyOutputLevelHandler OnOutputLevelReply;
		public void SendOutputLevelReply(ReplyHCIOutputLevelEventArgs e)  
		{
			if (OnOutputLevelReply != null)
				OnOutputLevelReply(this, e);
		}
	}

    // ReplyHCIXPointLevelEvent
    [Serializable]
    public class ReplyHCIXPointLevelEvent
	{
		public event ReplyXPointLevelHandler OnXPointLevelReply;
		public void SendXPointLevelReply(ReplyHCIXPointLevelEventArgs e)  
		{
			if (OnXPointLevelReply != null)
				OnXPointLevelReply(this, e);
		}
	}

    // ReplyHCIVoxLevelEvent
    [Serializable]
    public class ReplyHCIVoxLevelEvent
    {
        public event ReplyVoxLevelHandler OnVoxLevelReply;
        public void SendVoxLevelReply(ReplyHCIVoxLevelEventArgs e)
        {
            if (OnVoxLevelReply != null)
                OnVoxLevelReply(this, e);
        }
    }
	
    // ReplyHCICPUEvent
    [Serializable]
    public class ReplyHCICPUEvent  
	{
		public event ReplyCPUHandler OnCPUReply;
		public void SendCPUReply(ReplyHCICPUEventArgs e)  
		{
			if (OnCPUReply != null)
				OnCPUReply(this, e);
		}
	}
	
    // ReplyHCIEvent
    [Serializable]
    public class ReplyHCIEvent  
	{
		/// <summary>
		/// This is the generic reply publisher, raised only through SendReply. Listeners attached
		/// to the more specific classes receive nothing sent here.
		/// </summary>
		public event ReplyHandler OnReply;
		public void SendReply(ReplyHCIEventArgs e)  
		{
			if (OnReply != null)
				OnReply(this, e);
		}
	}

    // ReplyHCITimeEvent
    [Serializable]
    public class ReplyHCITimeEvent
    {
        public event ReplyTimeHandler OnTimeReply;
        public void SendTimeReply(ReplyHCITimeEventArgs e)
        {
            if (OnTimeReply != null)
                OnTimeReply(this, e);
        }
    }
	
    // ReplyHCILoginRequestEvent
    [Serializable]
    public class ReplyHCILoginRequestEvent  
	{
		/// <summary>
		/// Despite the Reply class prefix, the event is named OnLoginRequest and is raised by
		/// SendLoginRequest. It follows the same raise-only-if-subscribed pattern as the other
		/// classes.
		/// </summary>
		public event ReplyLoginRequestHandler OnLoginRequest;
		public void SendLoginRequest(ReplyHCILoginRequestEventArgs e)  
		{
			if (OnLoginRequest != null)
				OnLoginRequest(this, e);
		}
	}
	
    // ReplyHCILogoffRequestEvent
    [Serializable]
    public class ReplyHCILogoffRequestEvent  
	{
		public event ReplyLogoffRequestHandler OnLogoffRequest;
		public void SendLogoffRequest(ReplyHCILogoffRequestEventArgs e)  
		{
			if (OnLogoffRequest != null)
				OnLogoffRequest(this, e);
		}
	}

    // ReplyHCIRoleSelectEvent
    [Serializable]
    public class ReplyHCIRoleSelectEvent  
	{
		/// <summary>
		/// OnSelectRole is raised by SendRoleSelectReply, so here the event and method names do not
		/// mirror each other.
		/// </summary>
		public event ReplyRoleSelectHandler OnSelectRole ;
		public void SendRoleSelectReply(ReplyHCIRoleSelectEventArgs e)  
		{
			if (OnSelectRole != null)
				OnSelectRole(this, e);   
		}
	}

    // ReplyHCIISDNUsageEvent
    [Serializable]
    public class ReplyHCIISDNUsageEvent  
	{
		public event ReplyISDNUsageHandler OnISDNUsage;
		public void SendISDNUsage(ReplyHCIISDNUsageEventArgs e)  
		{
			if (OnISDNUsage != null)
				OnISDNUsage(this, e);   
		}
	}
	
    // ReplyHCIVenixStatusEvent
    [Serializable]
    public class ReplyHCIVenixStatusEvent  
	{
		public event ReplyVenixStatusHandler OnVenixStatus;
		public void SendVenixStatus(ReplyHCIVenixStatusEventArgs e)  
		{
			if (OnVenixStatus != null)
				OnVenixStatus(this, e);   
		}
	}

    // ReplyHCICallStatusEvent
    [Serializable]
    public class ReplyHCICallStatusEvent  
	{
		/// <summary>
		/// As in the other status classes, the args object goes to each handler unchanged. Any
		/// filtering by call or state is left to the subscribers.
		/// </summary>
		public event ReplyCallStatusHandler OnCallStatus;
		public void SendCallStatus(ReplyHCICallStatusEventArgs e)  
		{
			if (OnCallStatus != null)
				OnCallStatus(this, e);   
		}
	}
	
    // ReplyHCIKeysetStatusEvent
    [Serializable]
    public class ReplyHCIKeysetStatusEvent  
	{
		public event ReplyKeysetStatusHandler OnKeysetStatus;
		public void SendKeysetStatus(ReplyHCIKeysetStatusEventArgs e)  
		{
			if (OnKeysetStatus != null)
				OnKeysetStatus(this, e);   
		}
	}

    // ReplyHCIFirmwareStatusEvent
    [Serializable]
    public class ReplyHCIFirmwareStatusEvent  
	{
		public event ReplyFirmwareStatusHandler OnFirmwareStatus;
		public void SendFirmwareStatus(ReplyHCIFirmwareStatusEventArgs e)  
		{
			if (OnFirmwareStatus != null)
				OnFirmwareStatus(this, e);   
		}
	}
	
    // ReplyMatrixStatusEvent
    [Serializable]
    public class ReplyMatrixStatusEvent  
	{
		/// <summary>
		/// This class name lacks the HCI prefix that its args type, ReplyHCIMatrixStatusEventArgs,
		/// carries, so a search by the prefix will miss it.
		/// </summary>
		public event ReplyMatrixStatusHandler OnMatrixStatus;
		public void SendMatrixStatus(ReplyHCIMatrixStatusEventArgs e)  
		{
			if (OnMatrixStatus != null)
				OnMatrixStatus(this, e);   
		}
	}
	
    // ReplyHCIConfControlActionEvent
    [Serializable]
    public class ReplyHCIConfControlActionEvent  
	{
		public event ReplyConfControlActionHandler OnConfControlAction;
		public void SendConfControlAction(ReplyHCIConfControlActionEventArgs e)  
		{
			if (OnConfControlAction != null)
				OnConfControlAction(this, e);   
		}
	}

    // ReplyHCIKeysetOnOfflineStatusEvent
    [Serializable]
    public class ReplyHCIKeysetOnOfflineStatusEvent  
	{
		/// <summary>
		/// Raised through SendKeysetOnOffline. Subscribers to OnKeysetStatus above get no notice of
		/// what is sent here, because the two classes keep separate subscriber lists.
		/// </summary>
		public event ReplyKeysetOnOfflineStatusHandler OnKeysetOnOffline;
		public void SendKeysetOnOffline(ReplyHCIKeysetOnOfflineStatusEventArgs e)  
		{
			if (OnKeysetOnOffline != null)
				OnKeysetOnOffline(this, e);   
		}
	}
}
