/*
 * Retries a session's Reconnect from a coroutine until the session reports connected or the count
 * runs out. Each frame adds Time.deltaTime; once the cool time passes, it reconnects and resets
 * the timer. CoolTime 2 and Count 3 give attempts at about 2, 4 and 6 seconds, and then the loop
 * ends even if the last join is pending. Count 0 makes no attempt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Net
{
	public class SessionReconnecter
	{
		public SessionReconnecter(MonoBehaviour Behaviour, ServerSession Session, float CoolTime, int Count)
		{
			RunBehaviour = Behaviour;
			ReconnectSession = Session;
			ReconnectDeltaTime = 0f;
			ReconnectCoolTime = CoolTime;
			ReconnectCount = Count;
		}

		/// <summary>
		/// Coroutine Exec
		/// </summary>
		public MonoBehaviour RunBehaviour { get; private set; }

		public ServerSession ReconnectSession { get; private set; }

		public float ReconnectDeltaTime { get; private set; }

		public float ReconnectCoolTime { get; private set; }

		/// <summary>
		/// negative value is meaning infinity
		/// </summary>
		public int ReconnectCount { get; private set; }

		public Coroutine Run()
		{
			return RunBehaviour.StartCoroutine(Procedure());
		}

		private IEnumerator Procedure()
		{
			while (!ReconnectSession.IsConnection && ReconnectCount != 0)
			{
				ReconnectDeltaTime += Time.deltaTime;
				if (ReconnectDeltaTime >= ReconnectCoolTime)
				{
					ReconnectSession.Reconnect();
					ReconnectDeltaTime = 0f;
					// A count of -1 is never decremented, so the loop then stops only when the
					// session connects.
					if (ReconnectCount != -1)
					{
						ReconnectCount--;
					}
				}

				yield return null;
			}
		}
	}
}
