using System.IO;
using UnityEngine;

public class ResourceManager
{
	static ResourceManager s_instance = null;

	public static ResourceManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new ResourceManager();
			}
			return s_instance;
		}
	}

	// Downloaded resource files are kept in the Cache folder; null when the file is not there.
	public byte[] GetCacheData(string fileName)
	{
		string path = Path.Combine(Application.persistentDataPath, "Cache", fileName);
		return File.Exists(path) ? File.ReadAllBytes(path) : null;
	}
}
