// Stand-in for the maker's resource encryption of .xts tables: decodes nothing and gives back no data.
namespace GalnevexCommon
{
	public static class Galnevex_Xts
	{
		public static byte[] Decrypt(byte[] data)
		{
			return new byte[0];
		}
	}
}
