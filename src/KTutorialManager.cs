using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a tutorial: the tutorial table's rows of one group are its steps, in TID order. A step
/// waits its delay, plays its script, then points an arrow at its target and waits for the target
/// to be clicked; each finished step is reported to the server as cleared. isTutorial stays set
/// until the last step is done.
/// </summary>
public class KTutorialManager : Singleton<KTutorialManager>
{
	private bool isTargetClicked;

	public void PlayTutorial(int group)
	{
		List<RecTutorialTable> steps = new List<RecTutorialTable>();
		foreach (RecTutorialTable rec in TutorialTable.Ins.GetList())
		{
			// Steps cleared before are not played again.
			if (rec.Group == group && rec.TID > KGlobalData.Ins.ClearTutorialTID)
			{
				steps.Add(rec);
			}
		}
		steps.Sort((a, b) => a.TID.CompareTo(b.TID));

		if (steps.Count == 0)
		{
			return;
		}

		KGlobalData.Ins.isTutorial = true;
		CoroutineExecuter.Execute(DoPlayTutorial(steps));
	}

	/// <summary>
	/// A button named after the TargetTID of a step still to come belongs to that tutorial.
	/// </summary>
	public bool IsTutorialButton(string name)
	{
		foreach (RecTutorialTable rec in TutorialTable.Ins.GetList())
		{
			if (rec.TID > KGlobalData.Ins.ClearTutorialTID && rec.TargetTID.ToString() == name)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Sent by the target's button message.
	/// </summary>
	public void OnClickTutorialTarget()
	{
		isTargetClicked = true;
	}

	private IEnumerator DoPlayTutorial(List<RecTutorialTable> steps)
	{
		for (int i = 0; i < steps.Count; ++i)
		{
			RecTutorialTable step = steps[i];

			if (step.delay > 0f)
			{
				yield return new WaitForSeconds(step.delay);
			}

			if (step.ScriptTID > 0)
			{
				KSingleton<KScriptSystem>.ins.Play(step.ScriptTID);
				while (KSingleton<KScriptSystem>.ins.isPlaying)
				{
					yield return null;
				}
			}

			if (!string.IsNullOrEmpty(step.Target))
			{
				IEnumerator waitTarget = DoWaitTarget(step);
				while (waitTarget.MoveNext())
				{
					yield return waitTarget.Current;
				}
			}

			KGlobalData.Ins.ClearTutorialTID = step.TID;
			Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ClearTutorialReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, step.TID);
		}

		KGlobalData.Ins.isTutorial = false;
	}

	/// <summary>
	/// The target is looked for every frame, since the screen that holds it may still be on its
	/// way; the arrow goes once the target is clicked.
	/// </summary>
	private IEnumerator DoWaitTarget(RecTutorialTable step)
	{
		string path = string.IsNullOrEmpty(step.TargetRoot) ? step.Target : string.Format("{0}/{1}", step.TargetRoot, step.Target);
		GameObject target = null;
		while (target == null || target.activeInHierarchy == false)
		{
			target = GameObject.Find(path);
			yield return null;
		}

		GameObject arrow = null;
		if (!string.IsNullOrEmpty(step.ArrowPrefab))
		{
			GameObject arrowPrefab = ABI.AssetBundleMgr.LoadBundle(step.ArrowPrefab, false, ".txt") as GameObject;
			if (arrowPrefab != null)
			{
				arrow = NGUITools.AddChild(target, arrowPrefab);
				arrow.transform.localPosition = new Vector3((float)step.OffsetX, (float)step.OffsetY, 0f);
				arrow.transform.localEulerAngles = new Vector3(0f, 0f, (float)step.Degree);
			}
		}

		GameObject receiver = new GameObject("TutorialTarget");
		receiver.AddComponent<KTutorialTargetReceiver>();
		UIButtonMessage message = target.AddComponent<UIButtonMessage>();
		message.target = receiver;
		message.functionName = "OnClickTutorialTarget";

		isTargetClicked = false;
		while (isTargetClicked == false && target != null)
		{
			yield return null;
		}

		if (message != null)
		{
			Object.Destroy(message);
		}
		if (arrow != null)
		{
			Object.Destroy(arrow);
		}
		Object.Destroy(receiver);
	}
}

/// <summary>
/// Takes the click message of a tutorial target and hands it to the tutorial manager.
/// </summary>
public class KTutorialTargetReceiver : MonoBehaviour
{
	void OnClickTutorialTarget()
	{
		KTutorialManager.Ins.OnClickTutorialTarget();
	}
}
