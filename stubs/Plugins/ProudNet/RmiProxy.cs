// Stand-in for Nettention.Proud.RmiProxy and RmiStub (ProudNet): the bases of generated proxies and stubs.
namespace Nettention.Proud
{
	public class RmiProxy
	{
		internal NetCore m_core;

		// Sends through the client or server the proxy is attached to; false when it is not attached or reaches no one.
		protected bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			return m_core != null && m_core.Send(remotes, msg.Data);
		}
	}

	public class BeforeRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
	}

	public class AfterRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
	}

	public abstract class RmiStub
	{
		public delegate void AfterRmiInvocationDelegate(AfterRmiSummary summary);
		public delegate void BeforeRmiInvocationDelegate(BeforeRmiSummary summary);

		// Reads the RmiID and calls the message's handler; false when the RmiID is not this stub's.
		public abstract bool ProcessReceivedMessage(HostID remote, Message msg);
	}
}
