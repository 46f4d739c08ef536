/*
 * Runs one coroutine-based state at a time on a component. States are registered by ID with
 * AddStateData, and ChangeState queues one as nextState. UpdateFSM, started once through StartFSM,
 * runs the current state's start callback, steps its main coroutine to the end, then runs its end
 * callback. After that it waits a frame and promotes nextState. ChangeStateImmediate also cuts the
 * running body short, and ExcuteAction runs a registered body by itself outside this loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KFSMData
{
	public int ID;
	public MonoBehaviour target;
	public stateIEnumer dStateMain = null;
	public stateCallBack dStateStart = null;
	public stateCallBack dStateEnd = null;
}


public class KFSM : MonoBehaviour
{
	protected KFSMData oldState;
	public KFSMData currentState;
	public KFSMData nextState;

	/// <summary>
	/// Keyed by state ID; the first registration of an ID wins and later ones are ignored.
	/// </summary>
	protected SortedDictionary<int, KFSMData> m_Table = new SortedDictionary<int,KFSMData>();
	protected bool isRunFSM = false;
	protected bool isRunProcess = true;
	public bool isRunState = true;
	protected bool isPaused = false;
	public int iTestID = 0;
	
	public int testID
	{
		set
		{
			iTestID = value;
		}
		get
		{
			return iTestID;
		}
	}

	/// <summary>
	/// 현재 State ID 상태
	/// </summary>
	public int CurrentStateID
	{
		get
		{
			// Throws when no state is current, such as before the first promotion or after a state
			// ends with nothing queued.
			return currentState.ID;
		}
	}

	/// <summary>
	/// <para>FSM 시작 코루틴 콜</para>
	/// </summary>
	public void StartFSM()
	{
		Debug.Log("XFSM==>StartCoroutine(UpdateFSM())  <=== excute");
		StartCoroutine(UpdateFSM());
	}

	public void AddStateData(MonoBehaviour target, int stateID, stateIEnumer stateMain, stateCallBack stateStart = null, stateCallBack stateEnd = null)
	{
		if(m_Table.ContainsKey(stateID))
			return;

		KFSMData state = new KFSMData();
		state.ID = stateID;
		state.target = target;
		state.dStateMain = stateMain;
		state.dStateStart = stateStart;
		state.dStateEnd = stateEnd;
		
		m_Table.Add(stateID, state);
	}

	private bool CanIChange(int newID)
	{
		if(!m_Table.ContainsKey(newID))
		{
			return false;
		}
		
		// ID가 관리되지 않는 곳이거나 아예 상태 데이터가 할당되지 않은 null 상태면 리턴
		KFSMData nextData = m_Table [newID];
		if (nextData == null)
		{
			return false;
		}			
		return true;	
	}
	
	/// <summary>
	/// 강제로 상태를 변경한다.
	/// </summary>
	public void ChangeStateImmediate(int newStateID)
	{
		if (!CanIChange (newStateID))
			return;
		
		nextState = m_Table [newStateID];
		
		// Clearing isRunProcess makes Process leave its loop the next time it resumes, skipping
		// the rest of the body but still calling dStateEnd.
		isRunState = false;
		isRunProcess = false;
	}

	/// <summary>
	/// 다음 상태(nextState or newStateID)변경 요청
	/// </summary>
	public void ChangeState(int newStateID)
	{
		if (!CanIChange (newStateID))
			return;
		
		nextState = m_Table [newStateID];
		// Process does not read isRunState, so the body keeps stepping until it finishes unless it
		// checks this flag itself.
		isRunState = false;
	}

	/// <summary>
	/// actionID Excute
	/// </summary>
	public void ExcuteAction(int actionID)
	{
		if (!CanIChange (actionID))
			return;
		
		KFSMData actionData = m_Table [actionID];
		
		// Starts the body on the entry's own target with no start or end callbacks and without
		// touching currentState.
		actionData.target.StartCoroutine(actionData.dStateMain());
	}

	/// <summary>
	/// FSM 루프
	/// </summary>
	protected IEnumerator UpdateFSM()
	{
		while (true)
		{
			if (!isRunFSM)
			{
				if (currentState != null)
				{
					isRunFSM = true; // 다른 객체가 동시 호출을 막기 위한 조치..
					isRunState = true;
					
					yield return StartCoroutine(Process());

					isRunFSM = false;
				}
				yield return null;
				// Whatever was queued becomes current even if it is null; with nothing queued, the
				// loop idles a frame per pass until ChangeState sets nextState.
				currentState = nextState;
				nextState = null;
			}
			else
			{
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// FSM 루프시 호출..
	/// </summary>
	protected IEnumerator Process()
	{		
		// 상태마다 시작하자마자 호출 함수가 준비 되어 있으면
		// 그 함수를 호출한다.
		if (currentState.dStateStart != null)
			currentState.dStateStart();
		
		IEnumerator _currentElement = currentState.dStateMain();
		bool hasNextElement = false;

		isRunProcess = true;
		while (isRunProcess)
		{
			// While paused, the body is not advanced and one frame passes per check.
			if(isPaused)
			{
				yield return null;
			}
			else
			{
				hasNextElement = _currentElement.MoveNext();
				if (hasNextElement)
					yield return _currentElement.Current;
				else
					isRunProcess = false;
			}
		}
		
		
		oldState = currentState;

		// 상태 처리가 종료되면 마무림 작업을 위해... 재차 호출한다...
		if (oldState != null && oldState.dStateEnd != null)
		{
			oldState.dStateEnd();
		}
	}
}
