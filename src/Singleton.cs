/// <summary>
/// Plain (non-MonoBehaviour) singleton. Ins builds the one instance on first use and calls its
/// Init once, right after it is built.
/// </summary>
public class Singleton<T> where T : Singleton<T>, new()
{
	static T _ins = null;

	public static T Ins
	{
		get
		{
			if (_ins == null)
			{
				// Set before Init, so code reached from Init gets this same instance.
				_ins = new T();
				_ins.Init();
			}
			return _ins;
		}
	}

	public virtual void Init()
	{
	}
}
