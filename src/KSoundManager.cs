/*
 * Keeps a persistent singleton that caches AudioClips by sound table TID and tracks each playing
 * KSound. Play looks up a sound table record and gets its clip through LoadAsset, which fills the
 * cache from an asset bundle on first use. It then plays the clip on a new child GameObject, and a
 * new BGM replaces the current one. Volumes live in PlayerPrefs under "K_SOUND_VOLUME_" followed
 * by the enum's int value. Stop, pause, mute and volume calls act on the tracked list, where
 * stopped sounds leave null slots that OnUpdate removes.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

using ABI;

public class KSoundManager : KImmortalSingleton<KSoundManager> {
	private enum SndFileExtension {
		WAV,
		OGG,

		ERROR
	}

	#region Members.

	private Dictionary<string, AudioClip> _soundAssets;
	/// <summary>
	/// This list can hold null slots, left by StopAll or by destroyed KSound objects, which Unity
	/// compares equal to null.
	/// </summary>
	private List<KSound> _sounds;

	private bool _isLoaded;

	#endregion

	public KSoundManager() {
	}

	#region KImmortalSingleton overrides.

	protected override void OnCreate() {
		base.OnCreate();

		// Initialize the members.
		_soundAssets = new Dictionary<string, AudioClip>();
		_sounds = new List<KSound>();

		_isLoaded = false;

		// Add an audio listener to play sounds.
		AudioListener _audioListener = gameObject.AddComponent<AudioListener>();

		// Initiailze the volume of sound types with defaulkt value.
		Array soundTypes = Enum.GetValues(typeof(KSound.SoundType));
		// For each sound type, a default volume of 1.0 is written only when no key exists, so
		// saved settings survive. A type with value 1 uses the key "K_SOUND_VOLUME_1".
		for (int i = 0, count = soundTypes.Length; i < count; ++i) {
			KSound.SoundType soundType = (KSound.SoundType)((int)soundTypes.GetValue(i));
			string key = "K_SOUND_VOLUME_" + ((int)soundType).ToString();

			if (PlayerPrefs.HasKey(key) == false) {
				PlayerPrefs.SetFloat(key, 1.0f);
				PlayerPrefs.Save();
			}
		}
	}

	protected override void OnFinalize() {
		base.OnFinalize();

		StopAll();
		UnloadAll();
	}

	protected override void OnUpdate(float deltaTime) {
		base.OnUpdate(deltaTime);

		// Check if sound is destroyed.
		for (int i = 0; i < sounds.Count; ++i) {
			if (sounds[i] == null) {
				sounds.Remove(sounds[i]);
			}
		}
	}

	#endregion

	#region AudioClip method.

	/// <summary>
	/// Returns a size with the screen's aspect at the given height. On a 1920x1080 screen, a height
	/// of 720 gives a ratio of about 0.667 and a size of (1280, 720).
	/// </summary>
	private Vector2 ScreenSize(float height) {
		float ratio = height / (float)Screen.height;
		return new Vector2(ratio * Screen.width, height);
	}

	/// <summary>
	/// When this is false, LoadAsset returns only clips that are already cached.
	/// </summary>
	public static bool isDynamicLoad = true;
	
	/// <summary>
	/// Reloads the sound table, then reads one local WAV file per TID that is not yet cached and
	/// waits until each clip is ready. Failed files are skipped without an error, and a later call
	/// does nothing once _isLoaded is set.
	/// </summary>
	public IEnumerator DoLoadAudioClipAll() {
		if(_isLoaded)
			yield break;
		
		Singleton<TableLoader>.Ins.ReLoad(ETableID.SoundTable);
		
		List<RecSoundTable> listTable = SingletonSD<SoundTable, string, RecSoundTable>.Ins.GetList();
		for (int i = 0; i < listTable.Count; ++i) {
			if (_soundAssets.ContainsKey(listTable[i].TID) == false) {
				string fileName = string.Format("file:///sdcard/ZalsaRio/ProjectK/Sounds/{0}.wav", listTable[i].SndName);

				WWW www = new WWW(fileName);
				while (!www.isDone)
					yield return null;

				if (string.IsNullOrEmpty(www.error)) {
					AudioClip clip = www.GetAudioClip(false);
					_soundAssets.Add(listTable[i].TID, clip);

					while (!clip.isReadyToPlay)
						yield return null;
				}
			}
		}

		_isLoaded = true;
	}

	/// <summary>
	/// Loads the bundle "Etc/Sound/" plus fileName with the ".txt" suffix. A null result is not
	/// cached, so the next call tries again, and the method returns null when no clip is found.
	/// </summary>
	public AudioClip LoadAsset(string key, string fileName) {
		// Check if the AudioClip has added.
		if (isDynamicLoad == true) {
			if (_soundAssets.ContainsKey(key) == false) {
				AudioClip clip = (AudioClip)AssetBundleMgr.LoadBundle("Etc/Sound/" + fileName, false, ".txt");
				if (clip != null)
					_soundAssets.Add(key, clip);
			}
		}

		AudioClip result;
		_soundAssets.TryGetValue(key, out result);
		return result;
	}

	/// <summary>
	/// Only the dictionary entry is removed; the AudioClip itself is not destroyed here.
	/// </summary>
	public void Unload(string key) {
		if (_soundAssets.ContainsKey(key)) {
			AudioClip clip = _soundAssets[key];
			clip = null;
			_soundAssets.Remove(key);
		}
	}

	public void UnloadAll() {
		_soundAssets.Clear();
	}

	/// <summary>
	/// Throws KeyNotFoundException for a missing key, unlike LoadAsset, which returns null.
	/// </summary>
	public AudioClip Find(string key) {
		return _soundAssets[key];
	}

	#endregion

	#region Public functions.

	/// <summary>
	/// Returns without a sound when the record or clip is missing. The new object, named after the
	/// TID, is parented to this manager. Every type other than BGM, such as UI or AniEvent, plays
	/// as an FX sound at the FX volume.
	/// </summary>
	public void Play(SoundTable.SoundType soundType, string soundTID) {
		RecSoundTable table = SingletonSD<SoundTable, string, RecSoundTable>.Ins.GetRecord(soundTID);
		if (table == null)
			return;

		AudioClip clip = LoadAsset(table.TID, table.SndName);
		if (clip == null)
			return;

		GameObject go = new GameObject(table.TID);
		go.transform.parent = transform;

		KSound sound = go.AddComponent<KSound>();

		if (soundType == SoundTable.SoundType.BGM) {
			// Destroy takes effect at the end of the frame, after which the old BGM's slot reads
			// as null.
			DestructBGM();
			sound.Init(KSound.SoundType.BGM, clip, GetVolume(KSound.SoundType.BGM), 0.0f, true, false, 0.0f);
		} else
			sound.Init(KSound.SoundType.FX, clip, GetVolume(KSound.SoundType.FX), 0.0f, false, false, 0.0f);

		_sounds.Add(sound);
	}

	public void Play(SoundTable.SoundType soundType, SoundTable.SoundKind kind, string condition) {
		Play(soundType, SoundTable.MakeTID(soundType, kind, condition));
	}

	/// <summary>
	/// The condition is "objectName/clipName", so Anim.clip must be set.
	/// </summary>
	public void PlayAniEvent(int kind, Animation Anim) {
		if (Anim == null)
			return;

		SoundTable.SoundType soundType = SoundTable.SoundType.AniEvent;
		string clipName = Anim.clip.name;

		string condition = string.Format("{0}/{1}", Anim.gameObject.name, clipName);
		string soundTID = SoundTable.MakeAniEventTID(soundType, kind, condition);

		Play(soundType, soundTID);
	}

	public void DestructBGM() {
		KSound bgmSound = bgm;
		if (bgmSound != null) {
			Destroy(bgm.gameObject);
		}
	}

	/// <summary>
	/// Returns the first live BGM sound in list order, or null if there is none.
	/// </summary>
	public KSound bgm {
		get {
			return sounds.Find(delegate(KSound sound) {
				return sound != null && sound.soundType == KSound.SoundType.BGM;
			});
		}
	}

	/// <summary>
	/// Each stopped slot is set to null and removed on a later OnUpdate.
	/// </summary>
	public void StopAll() {
		for (int i = 0; i < sounds.Count; ++i) {
			if (sounds[i] != null) {
				UnityEngine.Object.Destroy(sounds[i].gameObject);
				sounds[i] = null;
			}
		}
	}

	public void StopAll(KSound.SoundType soundType) {
		for (int i = 0; i < sounds.Count; ++i) {
			if (sounds[i] != null && sounds[i].soundType == soundType) {
				UnityEngine.Object.Destroy(sounds[i].gameObject);
				sounds[i] = null;
			}
		}
	}

	public void PauseAll() {
		sounds.ForEach(delegate(KSound sound) {
			if (sound != null && sound.isPaused == false) {
				sound.audio.Pause();
				sound.isPaused = true;
			}
		});
	}

	public void ResumeAll() {
		sounds.ForEach(delegate(KSound sound) {
			if (sound != null && sound.isPaused == true) {
				sound.audio.Play();
				sound.isPaused = false;
			}
		});
	}

	/// <summary>
	/// Clamps the volume so values below 0.01 become 0 and values above 0.99 become 1; for example,
	/// 0.995 becomes 1.0 and 0.5 stays as it is. Sounds that are already playing keep their volume
	/// until ApplyVolume is called.
	/// </summary>
	public void SetVolume(KSound.SoundType soundType, float volume) {
		if (volume < 0.01f)
			volume = 0.0f;
		else if (volume > 0.99f)
			volume = 1.0f;

		PlayerPrefs.SetFloat("K_SOUND_VOLUME_" + ((int)soundType).ToString(), volume);
		PlayerPrefs.Save();
	}

	public void ApplyVolume(KSound.SoundType soundType) {
		float volume = GetVolume(soundType);
		sounds.ForEach(delegate(KSound sound) {
			if (sound != null && sound.soundType == soundType)
				sound.volume = volume;
		});
	}

	public void MuteAll() {
		sounds.ForEach(delegate(KSound sound) {
			if (sound != null)
				sound.isMute = true;
		});
	}

	public void UnmuteAll() {
		sounds.ForEach(delegate(KSound sound) {
			if (sound != null)
				sound.isMute = false;
		});
	}

	public void MuteAll(KSound.SoundType soundType) {
		sounds.ForEach(delegate(KSound sound) {
			if (sound != null && sound.soundType == soundType)
				sound.isMute = true;
		});
	}

	public void UnmuteAll(KSound.SoundType soundType) {
		sounds.ForEach(delegate(KSound sound) {
			if (sound != null && sound.soundType == soundType)
				sound.isMute = false;
		});
	}

	/// <summary>
	/// Returns 1.0 when no volume has been saved.
	/// </summary>
	public float GetVolume(KSound.SoundType soundType) {
		string key = "K_SOUND_VOLUME_" + ((int)soundType).ToString();
		return PlayerPrefs.GetFloat(key, 1.0f);
	}

	#endregion

	#region Private properties.

	private List<KSound> sounds {
		get { return _sounds; }
	}

	public bool isLoaded {
		get { return _isLoaded; }
	}

	#endregion
}
