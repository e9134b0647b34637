// Stand-in for the Unity engine: the player loop (the only class that is not Unity API), driven by the host and tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Player
	{
		// Root objects in creation order.
		public static IEnumerable<GameObject> Roots
		{
			get { return GameObject.s_All.FindAll(go => (object)go.transform.parent == null); }
		}

		// One frame: Start for new behaviours, Update, coroutines, invokes; then time advances.
		public static void Step()
		{
			Time.s_Frame++;
			Input.s_Down.UnionWith(Input.s_Pending);
			Input.s_Pending.Clear();
			MonoBehaviour[] behaviours = MonoBehaviour.s_All.ToArray();
			foreach (MonoBehaviour mb in behaviours)
				if (!mb.m_Destroyed && mb.m_Awoken && !mb.m_Started && mb.isActiveAndEnabled)
				{
					mb.m_Started = true;
					mb.Send("Start");
				}
			foreach (MonoBehaviour mb in behaviours)
				if (!mb.m_Destroyed && mb.m_Started && mb.isActiveAndEnabled)
					mb.Send("Update");
			foreach (Coroutine c in MonoBehaviour.s_Coroutines.ToArray())
				if (c.Ready)
					c.Advance();
			MonoBehaviour.s_Coroutines.RemoveAll(c => c.m_Done);
			foreach (MonoBehaviour.Invocation i in MonoBehaviour.s_Invokes.ToArray())
				if (!i.m_Cancelled && i.m_Time <= Time.s_Time + 1e-6)
					i.Run();
			MonoBehaviour.s_Invokes.RemoveAll(i => i.m_Cancelled);
			Input.s_Down.Clear();
			Time.s_Time += Time.k_DeltaTime;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Time.k_DeltaTime - 1e-4);
			for (int i = 0; i < frames; i++)
				Step();
		}

		// The key reads as down (Input.GetKeyDown) during the next frame.
		public static void PressKey(KeyCode key)
		{
			Input.s_Pending.Add(key);
		}

		public static void Pause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
		}

		public static void Quit()
		{
			Broadcast("OnApplicationQuit");
		}

		// Destroys every object and starts time and input over (for tests).
		public static void Reset()
		{
			foreach (GameObject go in Roots)
				Object.DestroyImmediate(go);
			GameObject.s_All.Clear();
			MonoBehaviour.s_All.Clear();
			MonoBehaviour.s_Coroutines.Clear();
			MonoBehaviour.s_Invokes.Clear();
			Input.s_Pending.Clear();
			Input.s_Down.Clear();
			Time.s_Time = 0;
			Time.s_Frame = 0;
		}

		static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in MonoBehaviour.s_All.ToArray())
				if (!mb.m_Destroyed && mb.m_Awoken && mb.isActiveAndEnabled)
					mb.Send(message, args);
		}
	}
}
