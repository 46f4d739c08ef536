/*
 * Freezes Unity's global Time.timeScale on Pause and restores the value saved at that moment on
 * Resume.
 */
using UnityEngine;

/// <summary>
/// 일시정지 기능으로 사용하기 위한 KTimeScaler.Pause()와 KTimeScaler.Resume()만 구현함.
/// </summary>
public class KTimeScaler : Singleton<KTimeScaler>
{
	public    bool     BackupTimeScale { get; private set; }
	public    float    BackupTimeScaleValue { get; private set; }

	public KTimeScaler()
	{
		BackupTimeScale = false;
		BackupTimeScaleValue = 0.0f;
	}

	public void Pause()
	{
		// A second Pause is ignored, so it cannot overwrite the saved scale with the
		// already-zeroed value.
		if (BackupTimeScale == true)
			return;

		BackupTimeScale = true;
		BackupTimeScaleValue = Time.timeScale;
		Time.timeScale = 0.0f;
	}

	public void Resume()
	{
		if (BackupTimeScale == false)
			return;

		Time.timeScale = BackupTimeScaleValue;
		BackupTimeScale = false;
		BackupTimeScaleValue = 0.0f;
	}
}
