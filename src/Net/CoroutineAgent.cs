/*
 * Runs a delegate inside a Unity coroutine on the given MonoBehaviour. Run stops the procedure it
 * started before, so at most one runs per agent. The default Procedure calls the handler once, if
 * set, then waits one frame before ending. Subclasses can override Procedure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Net
{
	public class CoroutineAgent
	{
		public CoroutineAgent(MonoBehaviour Behaviour, RunFunctionDelegate RunFunction)
		{
			RunBehaviour = Behaviour;
			RunFunctionHandler = RunFunction;
		}

		public delegate void RunFunctionDelegate();

		/// <summary>
		/// Coroutine Exec
		/// </summary>
		public MonoBehaviour RunBehaviour { get; private set; }

		public RunFunctionDelegate RunFunctionHandler { get; private set; }

		public IEnumerator ProcedurePtr { get; private set; }

		public Coroutine Run()
		{
			Stop();
			ProcedurePtr = Procedure();
			return RunBehaviour.StartCoroutine(ProcedurePtr);
		}

		public void Stop()
		{
			if (ProcedurePtr != null)
			{
				RunBehaviour.StopCoroutine(ProcedurePtr);
				ProcedurePtr = null;
			}
		}

		protected virtual IEnumerator Procedure()
		{
			if (RunFunctionHandler != null) { RunFunctionHandler(); }
			yield return null;
		}
	}
}
