/*
 * A loading screen root collects every KLoadingObject under it on Awake and forwards each DoUpdate
 * to them. It skips null entries and itself, since GetComponentsInChildren also returns its own
 * component.
 */
using UnityEngine;

public class KLoadingObject : MonoBehaviour
{
	public virtual void DoUpdate() {}
}

public class KLoadingUI : KLoadingObject
{
	public KLoadingObject[] loadingObjects
	{
		get;
		private set;
	}

	void Awake ()
	{
		loadingObjects = GetComponentsInChildren<KLoadingObject>();
	}

	public override void DoUpdate()
	{
		base.DoUpdate ();

		if (loadingObjects != null)
		{
			for (int i = 0; i < loadingObjects.Length; i++)
			{
				if (loadingObjects[i] != null && loadingObjects[i] != this)
				{
					loadingObjects[i].DoUpdate ();
				}
			}
		}
	}
}
