using System.Collections;

/// <summary>
/// Start and end callbacks of a KFSM state.
/// </summary>
public delegate void stateCallBack();

/// <summary>
/// Body of a KFSM state, run as a coroutine.
/// </summary>
public delegate IEnumerator stateIEnumer();
