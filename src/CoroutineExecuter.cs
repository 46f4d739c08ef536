/*
 * Runs one IEnumerator on a throwaway GameObject that survives scene loads. Execute creates the
 * object and stores the coroutine; Unity's later Start call runs it to the end, sets IsDone, then
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

public class CoroutineExecuter : MonoBehaviour
{
    public static bool ApplicationQuit = false;

    public IEnumerator ExecuteCoroutine;
    public bool IsDone;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    IEnumerator Start()
    {
        if (null != ExecuteCoroutine)
        {
            yield return StartCoroutine(ExecuteCoroutine);
        }
        IsDone = true;

        Destroy(gameObject);
    }

    public static CoroutineExecuter Execute(IEnumerator Coroutine)
    {
        GameObject go = new GameObject();
        CoroutineExecuter exec = go.AddComponent<CoroutineExecuter>();
        // This must be set here: AddComponent runs Awake at once, but Start only runs on a later
        // frame, and that is when it reads the field.
        exec.ExecuteCoroutine = Coroutine;
        exec.IsDone = false;
        return exec;
    }
}
