// Stand-in for the Unity engine: MonoBehaviour messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		public bool isDone { get { return m_IsDone; } }
		/// <summary>
		/// Progress here is only 0 until the operation is done and 1 after it, while Unity reports
		/// intermediate values as loading goes on.
		/// </summary>
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public int priority;
	}

	public sealed class Coroutine : YieldInstruction
	{
		enum Wait { NextFrame, Seconds, EndOfFrame, Fixed, Until }
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly string m_MethodName;
		internal bool m_Done;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		Wait m_Wait;
		int m_WaitFrame;
		float m_ResumeTime;
		object m_Target;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner; m_Routine = routine; m_MethodName = methodName;
			m_Stack.Push(routine);
		}

		// phase: 0 = after Update, 1 = end of frame, 2 = fixed step
		internal bool IsReady(int phase)
		{
			if (m_Done) return false;
			switch (m_Wait)
			{
				case Wait.NextFrame: return phase == 0 && Time.frameCount > m_WaitFrame;
				case Wait.Seconds: return phase == 0 && Time.frameCount > m_WaitFrame && Time.time >= m_ResumeTime;
				case Wait.EndOfFrame: return phase == 1;
				case Wait.Fixed: return phase == 2 && Time.frameCount > m_WaitFrame;
				default:
					if (phase != 0) return false;
					if (m_Target is Coroutine c) return c.m_Done;
					if (m_Target is AsyncOperation a) return a.isDone;
					if (m_Target is WWW w) return w.isDone;
					return true;
			}
		}

		// a coroutine that waits on this one goes on in the same frame
		void Finish()
		{
			m_Done = true;
			foreach (Coroutine co in UnityPlayer.s_Coroutines.ToArray())
			{
				if (!co.m_Done && co.m_Wait == Wait.Until && co.m_Target == this) co.Step();
			}
		}

		internal void Step()
		{
			while (!m_Done)
			{
				IEnumerator top = m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); m_Done = true; return; }
				if (m_Done) return;
				if (!more)
				{
					m_Stack.Pop();
					if (m_Stack.Count == 0) { Finish(); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { m_Stack.Push(nested); continue; }
				m_WaitFrame = Time.frameCount;
				m_Target = null;
				if (y is WaitForSeconds ws) { m_Wait = Wait.Seconds; m_ResumeTime = Time.time + ws.m_Seconds; }
				else if (y is WaitForEndOfFrame) m_Wait = Wait.EndOfFrame;
				else if (y is WaitForFixedUpdate) m_Wait = Wait.Fixed;
				else if (y is Coroutine || y is AsyncOperation || y is WWW) { m_Wait = Wait.Until; m_Target = y; }
				else m_Wait = Wait.NextFrame;
				return;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started, m_Live;

		public static void print(object message) { Debug.Log(message); }

		internal void Activate(bool active)
		{
			if (active)
			{
				if (!m_GameObject.activeInHierarchy) return;
				if (!m_Awoken)
				{
					m_Awoken = true;
					UnityPlayer.s_Behaviours.Add(this);
					Send("Awake");
					if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
				}
				if (enabled && !m_Live) { m_Live = true; Send("OnEnable"); }
			}
			else
			{
				if (m_Live) { m_Live = false; Send("OnDisable"); }
				StopAllCoroutines();
			}
		}

		internal override void OnEnabledChanged()
		{
			if (m_GameObject == null || !m_Awoken || !m_GameObject.activeInHierarchy) return;
			if (enabled && !m_Live) { m_Live = true; Send("OnEnable"); }
			else if (!enabled && m_Live) { m_Live = false; Send("OnDisable"); }
		}

		internal void Teardown()
		{
			if (m_Live) { m_Live = false; Send("OnDisable"); }
			StopAllCoroutines();
			CancelInvoke();
			if (m_Awoken) Send("OnDestroy");
			UnityPlayer.s_Behaviours.Remove(this);
		}

		// calls a message method with no arguments if the script declares it
		internal void Send(string message)
		{
			MethodInfo m = UnityPlayer.FindMessage(GetType(), message, false);
			if (m != null) CallMethod(m, null);
		}

		internal object CallMethod(MethodInfo m, object[] args)
		{
			object result;
			try { result = m.Invoke(this, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
			catch (ArgumentException e) { Debug.LogError(m.Name + ": " + e.Message); return null; }
			if (result is IEnumerator routine && !m_Destroyed) StartCoroutine(routine);
			return result;
		}

		// Coroutines
		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = UnityPlayer.FindMessage(GetType(), methodName, true);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine;
			try { routine = m.Invoke(this, args) as IEnumerator; }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
			return routine == null ? null : Begin(routine, methodName);
		}
		Coroutine Begin(IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine, methodName);
			UnityPlayer.s_Coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in UnityPlayer.s_Coroutines) if (co.m_Owner == this && co.m_MethodName == methodName) co.m_Done = true;
		}
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in UnityPlayer.s_Coroutines) if (co.m_Owner == this && co.m_Routine == routine) co.m_Done = true;
		}
		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && routine.m_Owner == this) routine.m_Done = true;
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine co in UnityPlayer.s_Coroutines) if (co.m_Owner == this) co.m_Done = true;
		}

		// Invoke
		internal sealed class Invocation
		{
			public MonoBehaviour owner; public string method; public float time; public float repeat; public bool cancelled;
		}
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			UnityPlayer.s_Invocations.Add(new Invocation { owner = this, method = methodName, time = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke()
		{
			foreach (Invocation i in UnityPlayer.s_Invocations) if (i.owner == this) i.cancelled = true;
		}
		public void CancelInvoke(string methodName)
		{
			foreach (Invocation i in UnityPlayer.s_Invocations) if (i.owner == this && i.method == methodName) i.cancelled = true;
		}
		public bool IsInvoking() { return UnityPlayer.s_Invocations.Exists(i => i.owner == this && !i.cancelled); }
		public bool IsInvoking(string methodName) { return UnityPlayer.s_Invocations.Exists(i => i.owner == this && i.method == methodName && !i.cancelled); }
	}
}
