/*
 * Keeps downloaded assets as files in a Download folder under the app's persistent data path.
 * IsAsset only checks that a file exists there, and Download fetches an asset by name
 * asynchronously and writes the file once the request succeeds.
 */
using System;
using System.IO;
using UnityEngine;

public class DownloadAssetManager
{
	static DownloadAssetManager s_instance = null;

	public static DownloadAssetManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new DownloadAssetManager();
			}
			return s_instance;
		}
	}

	private string DownloadPath
	{
		get { return Path.Combine(Application.persistentDataPath, "Download"); }
	}

	public bool IsAsset(string assetName)
	{
		return File.Exists(Path.Combine(DownloadPath, assetName));
	}

	// Downloads the named asset again.
	public void RefreshAssetLoad(string assetName)
	{
		Download(assetName);
	}

	private void Download(string assetName)
	{
		// The base comes from the ASSET_URL environment variable when it is set; the asset name is
		// appended with no separator.
		string url = (Environment.GetEnvironmentVariable("ASSET_URL") ?? "http://cdn.example/assets/") + assetName;
		WWWManager.Instance.LoadWWWAsync(url, (WWWManager.WWWObject obj) =>
		{
			if (WWWManager.IsSuccessWWWObject(obj))
			{
				Directory.CreateDirectory(DownloadPath);
				File.WriteAllBytes(Path.Combine(DownloadPath, assetName), obj.bytes);
				Debug.Log("DownloadAssetManager: downloaded " + assetName);
			}
		});
	}
}
