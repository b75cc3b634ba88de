/*
 * Xunit tests of the HCI event and container classes. The first test checks that each event
 * publisher hands its args object, and itself as sender, to an attached handler, and that sending
 * with no handler attached does not throw. The others check that action lists and status
 * containers give items back in the order added. Once the items run out they give null, or 0 for
 * roles.
 */
using System.Collections.Generic;
using HostComputerInterface;
using Xunit;

public class HCITypesTests
{
	[Fact]
	public void EventPublishersCallTheirHandlersWithTheArgs()
	{
		List<object> alSeen = new List<object>();
		ReplyHCIConfMergeActionEventArgs pMerge = new ReplyHCIConfMergeActionEventArgs();
		ReplyHCIConfMergeActionEvent pMergeEvent = new ReplyHCIConfMergeActionEvent();
		pMergeEvent.OnConfMergeAction += (sender, e) => alSeen.Add(e);
		pMergeEvent.SendConfMergeAction(pMerge);

		ReplyHCIXPointEventArgs pXPoint = new ReplyHCIXPointEventArgs();
		ReplyHCIXPointEvent pXPointEvent = new ReplyHCIXPointEvent();
		pXPointEvent.OnReply += (sender, e) => alSeen.Add(e);
		pXPointEvent.SendXPointReply(pXPoint);

		ReplyHCIBCastEventArgs pBCast = new ReplyHCIBCastEventArgs();
		ReplyHCIBCastEvent pBCastEvent = new ReplyHCIBCastEvent();
		// Records null unless the sender is the publisher itself, so the final comparison also
		// checks the sender.
		pBCastEvent.OnReply += (sender, e) => alSeen.Add(sender == pBCastEvent ? e : null);
		pBCastEvent.SendReply(pBCast);

		// no handler attached: nothing is called and nothing fails
		new ReplyHCIGlobalEvent().SendReply(new HCIEventArgs());
		new ReplyHCISwitchStatusEvent().SendSwitchStatus(new ReplyHCISwitchStatusEventArgs());

		// The list holds exactly the three args in send order, so the sends without a handler
		// added nothing.
		Assert.Equal(new object[] { pMerge, pXPoint, pBCast }, alSeen);
	}

	[Fact]
	public void ActionListsGiveBackTheirItemsInOrder()
	{
		HCIConfControlAction pFirst = new HCIConfControlAction(), pSecond = new HCIConfControlAction();
		ConferenceActionList pConferences = new ConferenceActionList();
		pConferences.AddConference(pFirst);
		pConferences.AddConference(pSecond);
		Assert.Equal(2, pConferences.ActionCount());
		Assert.Same(pFirst, pConferences.GetConference());
		Assert.Same(pSecond, pConferences.GetConference());
		// A cursor walks the list: past the last item it gives null, and ResetCount sets it back
		// to the first.
		Assert.Null(pConferences.GetConference());
		pConferences.ResetCount();
		Assert.Same(pFirst, pConferences.GetConference());

		InputLevel pLevel = new InputLevel();
		LevelActionList pLevels = new LevelActionList();
		pLevels.AddLevel(pLevel);
		Assert.Same(pLevel, pLevels.GetLevel());
		Assert.Null(pLevels.GetLevel());

		XPointLevelActions pXPointLevels = new XPointLevelActions();
		pXPointLevels.SetDestinationPort(12);
		pXPointLevels.AddXPointLevel(pLevel);
		Assert.Equal(12, pXPointLevels.GetDestinationPort());
		Assert.Same(pLevel, pXPointLevels.GetXPointLevel());

		Port pPort = new Port();
		PortActionList pPorts = new PortActionList();
		pPorts.AddPort(pPort);
		Assert.Equal(1, pPorts.GetPortCount());
		Assert.Same(pPort, pPorts.GetPort());
	}

	[Fact]
	public void StatusContainersGiveBackWhatWasPutIn()
	{
		Port pFirst = new Port(), pSecond = new Port();
		ConfStatus pConf = new ConfStatus();
		pConf.SetConfNo(4);
		pConf.SetPortCount(2);
		pConf.AddPortToList(pFirst);
		pConf.AddPortToList(pSecond);
		// Reading by index leaves the cursor alone, because the next GetPort() still starts at the
		// first port.
		Assert.Same(pSecond, pConf.GetPort(1));
		Assert.Same(pFirst, pConf.GetPort());
		Assert.Same(pSecond, pConf.GetPort());
		Assert.Null(pConf.GetPort());

		Level pLevel = new OutputLevel();
		XPointLevels pXPointLevels = new XPointLevels();
		pXPointLevels.SetLevelCount(1);
		pXPointLevels.AddLevel(pLevel);
		Assert.Same(pLevel, pXPointLevels.GetLevel());
		Assert.Null(pXPointLevels.GetLevel());

		LoginAction pLogin = new LoginAction();
		pLogin.AddRole(7);
		pLogin.AddRole(9);
		Assert.Equal(2, pLogin.Count);
		Assert.Equal(7, pLogin.GetRole());
		Assert.Equal(9, pLogin.GetRole());
		// After the two roles are read, GetRole gives 0 rather than null.
		Assert.Equal(0, pLogin.GetRole());
	}
}
