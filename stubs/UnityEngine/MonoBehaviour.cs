// Stand-in for the Unity engine: MonoBehaviour messages, coroutines and Invoke on game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Live behaviours in creation order; running coroutines and pending invokes.
		internal static readonly List<MonoBehaviour> s_All = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal bool m_Awoken;
		internal bool m_Started;

		internal void Register()
		{
			m_Awoken = false;
			m_Started = false;
			s_All.Add(this);
		}

		// The message method by name, private ones included, first found from the most derived type.
		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			MethodInfo found;
			if (s_Methods.TryGetValue((type, name, argCount), out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && (object)found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argCount)
					{
						found = m;
						break;
					}
			s_Methods[(type, name, argCount)] = found;
			return found;
		}

		internal void Send(string message, params object[] args)
		{
			MethodInfo m = FindMethod(GetType(), message, args.Length);
			if ((object)m != null)
				Call(m, args);
		}

		// An exception is logged and the game goes on, as in Unity.
		void Call(MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		internal void Activate()
		{
			if (!gameObject.activeInHierarchy)
				return;
			if (!m_Awoken)
			{
				m_Awoken = true;
				Send("Awake");
			}
			if (enabled && !m_Destroyed && gameObject.activeInHierarchy)
				Send("OnEnable");
		}

		internal void Deactivate()
		{
			if (m_Awoken && enabled)
				Send("OnDisable");
			StopAllCoroutines();
			CancelInvoke();
		}

		internal override void DestroyComponent(bool wasActive)
		{
			if (wasActive && m_Awoken && enabled)
				Send("OnDisable");
			StopAllCoroutines();
			CancelInvoke();
			if (m_Awoken)
				Send("OnDestroy");
			s_All.Remove(this);
			base.DestroyComponent(wasActive);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			s_Coroutines.Add(c);
			c.Advance();
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in s_Coroutines)
				if (ReferenceEquals(c.m_Owner, this) && c.m_Routine == routine)
					c.m_Done = true;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && ReferenceEquals(routine.m_Owner, this))
				routine.m_Done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in s_Coroutines)
				if (ReferenceEquals(c.m_Owner, this))
					c.m_Done = true;
		}

		public void Invoke(string methodName, float time)
		{
			Schedule(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Schedule(methodName, time, repeatRate);
		}

		void Schedule(string methodName, float time, float repeatRate)
		{
			MethodInfo m = FindMethod(GetType(), methodName, 0);
			if ((object)m == null)
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
			else
				s_Invokes.Add(new Invocation { m_Owner = this, m_Method = m, m_Time = Time.s_Time + time, m_Rate = repeatRate });
		}

		public void CancelInvoke()
		{
			foreach (Invocation i in s_Invokes)
				if (ReferenceEquals(i.m_Owner, this))
					i.m_Cancelled = true;
		}

		public void CancelInvoke(string methodName)
		{
			foreach (Invocation i in s_Invokes)
				if (ReferenceEquals(i.m_Owner, this) && i.m_Method.Name == methodName)
					i.m_Cancelled = true;
		}

		internal sealed class Invocation
		{
			public MonoBehaviour m_Owner;
			public MethodInfo m_Method;
			public double m_Time;
			public float m_Rate;
			public bool m_Cancelled;

			// Called by the player loop once its time has come.
			public void Run()
			{
				if (m_Rate > 0f)
					m_Time += m_Rate;
				else
					m_Cancelled = true;
				m_Owner.Call(m_Method, null);
			}
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		int m_ResumeFrame;
		double m_ResumeTime;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
		}

		internal bool Ready
		{
			get { return !m_Done && m_ResumeFrame <= Time.s_Frame && Time.s_Time + 1e-6 >= m_ResumeTime; }
		}

		// Runs to the next yield: null waits a frame, WaitForSeconds game time.
		internal void Advance()
		{
			bool more = false;
			try
			{
				more = m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			if (!more)
			{
				m_Done = true;
				return;
			}
			m_ResumeFrame = Time.s_Frame + 1;
			// Any other yielded value, such as a Coroutine or a nested IEnumerator, only waits one
			// frame in this stub, whereas Unity waits until that coroutine has finished.
			WaitForSeconds wait = m_Routine.Current as WaitForSeconds;
			m_ResumeTime = wait != null ? Time.s_Time + wait.m_Seconds : 0;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}
}
