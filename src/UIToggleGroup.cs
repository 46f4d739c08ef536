/*
 * Makes the UIToggles under this object behave as one group where at most one is on.
 * ToggleListUpdate gathers the child toggles and points each one's UIButtonMessage click at
 * Select. Select passes the toggle to SelectToggle, which switches the chosen toggle on and the
 * others off, updates ActiveToggle and notifies EventReceiver. OnEnable rebuilds the list when
 * StartAndAutoToggleListUpdate is set, then reapplies ActiveToggle.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIToggleGroup : MonoBehaviour
{
	public List <UIToggle> ToggleList;

	public GameObject EventReceiver;
	public UIToggle ActiveToggle;

	public bool DeactivateToggle { get; set; }

	public string FunctionName = "OnClickToggle";
	public bool StartAndAutoToggleListUpdate = true;	// 이 컴포넌트가 최초에 활성화 되었을 때, 토글그룹리스트의 갱신은 자동이며, 액티브토글은 값이 있으면 세팅을...
	public bool RecvEqualToggle = true;	// ActiveToggle이 클릭된 되 클릭시 활용하는게 디폴트.

	public bool RecvToggleChangeEvent { get; set; }
	public string RecvToggleChangeEventFunctionName{ get; set; }

	void Awake()
	{
	}

	void OnEnable()
	{
		// 현재 토글 리스트들 갱신
		if (StartAndAutoToggleListUpdate)
		{
			ToggleListUpdate();
		}

		// Active 토글 갱신
		if (ActiveToggle != null)
		{
			SelectToggle(this.ActiveToggle);
		}
	}

	public void ToggleListUpdate()
	{
		if (ToggleList == null)
		{
			ToggleList = new List <UIToggle>();
		}

		ToggleList.Clear();
		// GetComponentsInChildren without the inactive flag skips inactive objects, so hidden
		// toggles are left out of the group.
		ToggleList.AddRange(GetComponentsInChildren <UIToggle>());

		// 리스트 팅귀기
		for (int i = 0; i < ToggleList.Count; i++)
		{
			UIButtonMessage btnMessage = ToggleList[i].GetComponent <UIButtonMessage>();
			if (btnMessage == null)
			{
				btnMessage = ToggleList[i].gameObject.AddComponent <UIButtonMessage>();
			}

			btnMessage.target = gameObject;
			btnMessage.trigger = UIButtonMessage.Trigger.OnClick;
			btnMessage.functionName = "Select";
		}
	}

	/// <summary>
	/// Reached through UIButtonMessage on click, which passes the clicked toggle's GameObject.
	/// </summary>
	bool Select(GameObject ToggleObj)
	{
		if (ToggleList == null)	{ return false; }

		if (ToggleObj != null)
		{
			return SelectToggle(ToggleObj.GetComponent <UIToggle>());
		}

		return false;
	}

	public bool SelectToggle(string ToggleName)
	{
		UIToggle tToggle = ToggleList.Find(
			delegate(UIToggle Toggle)
			{
				// Names match case-insensitively. If none matches, tToggle is null, and
				// SelectToggle turns every toggle off and clears ActiveToggle.
				return Toggle.name.ToUpper().CompareTo(ToggleName.ToUpper()) == 0;
			}
		);

		return SelectToggle(tToggle);
	}

	public bool SelectToggle(UIToggle Toggle)
	{
		if (ToggleList == null)
		{
			return false;
		}

		// result
		bool result = false;

		// toggle 에 따른 처리
		for (int i = 0; i < ToggleList.Count; i++)
		{
			if (Toggle == ToggleList[i])
			{
				Toggle.value = true;
				result = true;
			}
			else
			{
				ToggleList[i].value = false;
			}

			if (RecvToggleChangeEvent && EventReceiver != null)
			{
				// This message is sent for every toggle in the list, not only the ones that
				// changed. It is sent without DontRequireReceiver, so Unity reports an error if
				// the receiver lacks that method.
				EventReceiver.SendMessage(RecvToggleChangeEventFunctionName, ToggleList[i]);
			}
		}

		// 널이라면 무시
		if (Toggle == null)
		{
			ActiveToggle = null;
			return false;
		}

		// 같은 토글 무시라면...
		if (!RecvEqualToggle && ActiveToggle == Toggle)
		{
			// The loop above has already set the toggle values, so this early return only skips
			// updating ActiveToggle and sending the notification.
			return false;
		}

		// 맞으면 선택 해제되는지 체크(이 경우 ActiveToggle은 아무것도 설정안됨)
		if (DeactivateToggle && ActiveToggle == Toggle && Toggle.value)
		{
			// Clicking the active toggle again with DeactivateToggle set turns it off and leaves
			// no toggle on.
			Toggle.value = false;
			ActiveToggle = null;
			result = false;
		}

		// result is false when Toggle is not in ToggleList, so an outside toggle leaves every
		// listed toggle off.
		if (!result)
		{
			ActiveToggle = null;
			return false;
		}

		// 인식된 토글 세팅
		ActiveToggle = Toggle;

		// 정보를 보낸다...
		if (EventReceiver != null)
		{
			EventReceiver.SendMessage(FunctionName, ActiveToggle, SendMessageOptions.DontRequireReceiver);
		}

		return true;
	}

	public UIToggle Find(int Index)
	{
		if (ToggleList != null && ToggleList.Count > Index)
		{
			return ToggleList[Index];		
		}

		return null;
	}

	public int Find(UIToggle Toggle)
	{
		if (ToggleList != null)
		{
			for (int i = 0; i < ToggleList.Count; i++)
			{
				if (ToggleList[i] == Toggle)
				{
					return i;
				}
			}
		}
		return -1; 
	}
}
