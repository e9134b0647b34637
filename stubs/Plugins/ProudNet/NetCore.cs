// Stand-in for the ProudNet client and server (Nettention.Proud.NetClient, NetServer): hosts in one process, found by address.
using System;
using System.Collections.Generic;

namespace Nettention.Proud
{
	public abstract class NetCore
	{
		private List<RmiStub> m_stubs = new List<RmiStub>();

		public void AttachProxy(RmiProxy proxy)
		{
			proxy.m_core = this;
		}

		public void AttachStub(RmiStub stub)
		{
			m_stubs.Add(stub);
		}

		internal abstract bool Send(HostID[] remotes, byte[] data);

		// Hands a received message to the first attached stub that knows its RmiID.
		protected void Deliver(HostID from, byte[] data)
		{
			foreach (RmiStub stub in m_stubs)
			{
				if (stub.ProcessReceivedMessage(from, new Message(data)))
					return;
			}
		}
	}

	public class NetServer : NetCore
	{
		private static Dictionary<string, NetServer> s_servers = new Dictionary<string, NetServer>();
		private static int s_lastHostID = (int)HostID.Server;

		private Dictionary<HostID, NetClient> m_clients = new Dictionary<HostID, NetClient>();
		private string m_address;

		// Registers the server under its address; false when another server has it.
		public bool Start(string address)
		{
			if (s_servers.ContainsKey(address))
				return false;
			s_servers[address] = this;
			m_address = address;
			return true;
		}

		public void Stop()
		{
			if (m_address != null)
				s_servers.Remove(m_address);
			m_address = null;
			foreach (NetClient client in m_clients.Values)
				client.Drop();
			m_clients.Clear();
		}

		public HostID[] GetClientHostIDs()
		{
			return new List<HostID>(m_clients.Keys).ToArray();
		}

		internal static NetServer Find(string address)
		{
			NetServer server;
			s_servers.TryGetValue(address, out server);
			return server;
		}

		// Host IDs are unique in the process, so a handler can tell which server a client is on.
		internal HostID Join(NetClient client)
		{
			HostID hostID = (HostID)(++s_lastHostID);
			m_clients[hostID] = client;
			return hostID;
		}

		internal void Leave(HostID hostID)
		{
			m_clients.Remove(hostID);
		}

		// A client's message reaches the server's stubs at once.
		internal void Receive(HostID from, byte[] data)
		{
			Deliver(from, data);
		}

		internal override bool Send(HostID[] remotes, byte[] data)
		{
			bool sent = false;
			foreach (HostID remote in remotes)
			{
				NetClient client;
				if (m_clients.TryGetValue(remote, out client))
				{
					client.Enqueue(data);
					sent = true;
				}
			}
			return sent;
		}
	}

	public class NetClient : NetCore
	{
		private NetServer m_server;
		private Queue<byte[]> m_received = new Queue<byte[]>();

		public HostID LocalHostID { get; private set; }

		// Joins the server started at the address; false when there is none.
		public bool Connect(string address)
		{
			Disconnect();
			m_server = NetServer.Find(address);
			if (m_server == null)
				return false;
			LocalHostID = m_server.Join(this);
			return true;
		}

		public void Disconnect()
		{
			if (m_server != null)
				m_server.Leave(LocalHostID);
			Drop();
		}

		internal void Drop()
		{
			m_server = null;
			LocalHostID = HostID.None;
			m_received.Clear();
		}

		internal void Enqueue(byte[] data)
		{
			m_received.Enqueue(data);
		}

		// Delivers what the server sent since the last call to the attached stubs.
		public void FrameMove()
		{
			while (m_received.Count > 0)
				Deliver(HostID.Server, m_received.Dequeue());
		}

		internal override bool Send(HostID[] remotes, byte[] data)
		{
			if (m_server == null || Array.IndexOf(remotes, HostID.Server) < 0)
				return false;
			m_server.Receive(LocalHostID, data);
			return true;
		}
	}
}
