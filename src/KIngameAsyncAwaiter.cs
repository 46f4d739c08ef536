/*
 * A persistent singleton holding one game-start flag, cleared on creation and by Reset.
 */
using UnityEngine;

public class KIngameAsyncAwaiter : KImmortalSingleton<KIngameAsyncAwaiter>
{
	public bool _isGameStart;

	protected override void OnCreate()
	{
		base.OnCreate();
		this.Reset();
	}

	public void Reset()
	{
		isGameStart = false;
	}

	public bool isGameStart
	{
		get { return _isGameStart; }
		set { _isGameStart = value; }
	}
}
