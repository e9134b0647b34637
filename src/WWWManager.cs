using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

public class WWWManager : MonoBehaviour
{
	public class WWWObject
	{
		public byte[] bytes;
		public string error;
		public Texture2D Texture;
	}

	static WWWManager m_instance = null;
	static readonly HttpClient s_http = new HttpClient();

	/// <summary>
	/// If no instance exists, creates one on a GameObject that survives scene loads. Awake also
	/// records any instance added by other means.
	/// </summary>
	public static WWWManager Instance
	{
		get
		{
			if (m_instance == null)
			{
				GameObject go = new GameObject("WWWManager");
				DontDestroyOnLoad(go);
				m_instance = go.AddComponent<WWWManager>();
			}
			return m_instance;
		}
	}

	// Loads in progress by key.
	private Dictionary<string, Coroutine> m_loads = new Dictionary<string, Coroutine>();

	void Awake()
	{
		m_instance = this;
	}

	public static string MakePrivateKey(string url)
	{
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(url)));
	}

	public static bool IsSuccessWWWObject(WWWObject obj)
	{
		return string.IsNullOrEmpty(obj.error);
	}

	// Loads an http(s) or file:// URL; the callback runs on a later frame.
	public void LoadWWWAsync(string url, Action<WWWObject> callback)
	{
		// The same URL always gives the same key, so a repeat request replaces the load still
		// running for it.
		string key = MakePrivateKey(url);
		StopWWW(key);
		m_loads[key] = StartCoroutine(Load(url, key, callback));
	}

	public void StopWWW(string key)
	{
		Coroutine load;
		if (m_loads.TryGetValue(key, out load))
		{
			StopCoroutine(load);
			m_loads.Remove(key);
		}
	}

	private IEnumerator Load(string url, string key, Action<WWWObject> callback)
	{
		Task<byte[]> task = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : s_http.GetByteArrayAsync(url);
		// The do-while yields at least once, so the callback always runs on a later frame even if
		// the task has already finished.
		do
		{
			yield return null;
		}
		while (!task.IsCompleted);

		// The key is removed before the callback runs, so the callback can start a new load for
		// the same URL.
		m_loads.Remove(key);
		WWWObject obj = new WWWObject();
		if (task.IsCompletedSuccessfully)
		{
			obj.bytes = task.Result;
			obj.Texture = new Texture2D(2, 2);
			obj.Texture.name = url;
		}
		else
		{
			// GetBaseException unwraps the AggregateException so the message is the underlying
			// error.
			obj.error = task.Exception.GetBaseException().Message;
			Debug.LogWarning("WWWManager: " + url + " " + obj.error);
		}

		callback(obj);
	}
}
