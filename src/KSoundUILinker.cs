/*
 * Plays a UI sound when the object is enabled and when it gets OnClick. It uses the set sound ID,
 * or else a Win or Btn TID built from the object's name.
 */
using LANLETEC;
using UnityEngine;

public class KSoundUILinker : MonoBehaviour {

	[SoundIDFilter]
	public string clickSoundID;

	[SoundIDFilter]
	public string activeSoundID;

	protected virtual void OnEnable () {
		// Carriage returns are stripped from both IDs before use. A null ID would throw here.
		clickSoundID = clickSoundID.Replace("\r", string.Empty);
		activeSoundID = activeSoundID.Replace("\r", string.Empty);

		if(!string.IsNullOrEmpty(activeSoundID))
			KSoundManager.ins.Play (SoundTable.SoundType.UI, activeSoundID);
		else
			KSoundManager.ins.Play (SoundTable.SoundType.UI, SoundTable.SoundKind.Win, gameObject.name);
	}

	private void OnClick () {
		clickSoundID = clickSoundID.Replace("\r", string.Empty);
		activeSoundID = activeSoundID.Replace("\r", string.Empty);

		if(!string.IsNullOrEmpty(clickSoundID))
			KSoundManager.ins.Play (SoundTable.SoundType.UI, clickSoundID);
		else
			KSoundManager.ins.Play (SoundTable.SoundType.UI, SoundTable.SoundKind.Btn, gameObject.name);
	}
}
