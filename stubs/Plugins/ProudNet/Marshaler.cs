// Stand-in for Nettention.Proud.Marshaler (ProudNet): reads and writes the primitive types of RMI messages.
namespace Nettention.Proud
{
	public static class Marshaler
	{
		public static void Write(Message msg, bool value) { msg.Writer.Write(value); }
		public static void Write(Message msg, byte value) { msg.Writer.Write(value); }
		public static void Write(Message msg, int value) { msg.Writer.Write(value); }
		public static void Write(Message msg, long value) { msg.Writer.Write(value); }
		public static void Write(Message msg, ulong value) { msg.Writer.Write(value); }
		public static void Write(Message msg, string value) { msg.Writer.Write(value ?? string.Empty); }

		public static void Read(Message msg, out bool value) { value = msg.Reader.ReadBoolean(); }
		public static void Read(Message msg, out byte value) { value = msg.Reader.ReadByte(); }
		public static void Read(Message msg, out int value) { value = msg.Reader.ReadInt32(); }
		public static void Read(Message msg, out long value) { value = msg.Reader.ReadInt64(); }
		public static void Read(Message msg, out ulong value) { value = msg.Reader.ReadUInt64(); }
		public static void Read(Message msg, out string value) { value = msg.Reader.ReadString(); }
	}
}
