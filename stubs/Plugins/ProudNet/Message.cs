// Stand-in for ProudNet (Nettention.Proud): Message (a byte buffer written at its end and read from a read position), HostID, RmiID, RmiContext.
using System.IO;

namespace Nettention.Proud
{
	public enum HostID
	{
		None = 0,
		Server = 1,
	}

	public enum RmiID : ushort
	{
	}

	public class Message
	{
		private MemoryStream m_stream;
		internal BinaryWriter Writer;
		internal BinaryReader Reader;

		public Message() : this(new byte[0])
		{
		}

		// A received message: its bytes, read from the start.
		public Message(byte[] data)
		{
			m_stream = new MemoryStream();
			m_stream.Write(data, 0, data.Length);
			m_stream.Position = 0;
			Writer = new BinaryWriter(m_stream);
			Reader = new BinaryReader(m_stream);
		}

		public byte[] Data { get { return m_stream.ToArray(); } }

		public void Write(RmiID value)
		{
			Writer.Write((ushort)value);
		}

		public void Read(out RmiID value)
		{
			value = (RmiID)Reader.ReadUInt16();
		}
	}

	public class RmiContext
	{
		public static readonly RmiContext ReliableSend = new RmiContext();
	}
}
