/*
 * A single playing sound on its own GameObject. Init stores the settings, keeps BGM objects across
 * scene loads, adds an AudioSource and starts DoPlay. DoPlay waits out the delay, starts the clip,
 * then each frame copies volume to the source. It destroys the object when a set duration runs out
 * or, for non-BGM sounds without one, when the clip stops while not paused.
 */
using System.Collections;
using UnityEngine;

public class KSound : MonoBehaviour
{
	public enum SoundType
	{
		BGM,
		FX,
        Voice,
	}
	
	private SoundType _soundType;
	public SoundType soundType
	{
		get { return _soundType; }
	}

	private AudioSource _audioSource;
	private string _audioClipName = string.Empty;

	private bool _isMute = false;
	/// <summary>
	/// Both this and isRepeat read and write the AudioSource directly, which exists only after
	/// Init.
	/// </summary>
	public bool isMute
	{
		get { return _audioSource.mute; }
		set { _audioSource.mute = value; }
	}

	private bool _isRepeat = false;
	public bool isRepeat
	{
		get { return _audioSource.loop; }
		set { _audioSource.loop = value; }
	}

	/// <summary>
	/// A new value reaches the AudioSource on DoPlay's next frame, once playback has started.
	/// </summary>
	public float volume
	{
		get;
		set;
	}

	private bool _isReady = false;
	public bool isReady
	{
		get { return _isReady; }
	}

	private bool _isPaused = false;
	public bool isPaused
	{
		get { return _isPaused; }
		set { _isPaused = value; }
	}

	private bool _isDuration = false;
	private float _durationTime = 0.0f;

	private IEnumerator _PlayRoutine = null;

	void Awake()
	{
		_isReady = false;
		_isPaused = false;
		_isDuration = false;
		_durationTime = 0.0f;
	}

	public void Init(SoundType soundType
	                 , AudioClip audioClip
	                 , float volumeValue
	                 , float delayTime
	                 , bool isRepeat
	                 , bool isDuration
	                 , float durationTime)
	{
		_soundType      = soundType;
		// The clip must be non-null, since its name is read here.
		_audioClipName  = audioClip.name;
		this.volume     = volumeValue;
		_isRepeat       = isRepeat;
		_isDuration     = isDuration;
		_durationTime   = durationTime;

		if (_soundType == SoundType.BGM)
		{
			DontDestroyOnLoad (this.gameObject);
		}

		_audioSource = this.gameObject.AddComponent<AudioSource>();
		
		// A second Init stops the earlier playback loop before starting a new one.
		if (_PlayRoutine != null)
		{
			StopCoroutine (_PlayRoutine);
		}

		_PlayRoutine = DoPlay (audioClip, delayTime);

		StartCoroutine (_PlayRoutine);
	}

	private IEnumerator DoPlay(AudioClip audioClip
	                           , float delayTime)
	{
		_isReady = false;

		if (delayTime > 0.0f)
		{
			yield return new WaitForSeconds (delayTime);
		}

		_audioSource.clip = audioClip;
		_audioSource.loop = _isRepeat;
		_audioSource.volume = this.volume;
		_audioSource.Play ();

		_isReady = true;
		
		// Counts down a local copy, so _durationTime keeps its value. Time only passes while not
		// paused; for example, 2.0 s with 0.5 s paused ends after 2.5 s.
		float durationTime = _durationTime;
		while (true)
		{
			// 볼륨 갱신
			if (_audioSource.volume != this.volume)
			{
				_audioSource.volume = this.volume;
			}

			// Duration mode needs both the flag and a positive time; otherwise the sound ends when
			// the source stops, and BGM never does.
			if (_isDuration && _durationTime > 0.0f)
			{
				if (!isPaused)
				{
					durationTime -= KTime.engineDeltaTime;
					
					if (durationTime <= 0.0f)
					{
						// 재생시간 끝났음.
						Destroy (this.gameObject);
					}
				}
			}
			else
			{
				// 음향설정에서 Sound 설정 off를 해도 Bgm sound는 계속나옴
				if (!isPaused && !audio.isPlaying && _soundType != SoundType.BGM)
				{
					// 재생 완료.
					Destroy (this.gameObject);
				}
			}
			
			yield return null;
		}
	}
}
