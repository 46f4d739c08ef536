/*
 * A plain holder, not a component, that pairs a summon object with its parameters and logs their
 * action instance ID when finalized.
 */
using UnityEngine;

public class KSummon
{
    public KSummonBase smBase;
    public KAParamSummon smParam;

    public KSummon()
    {
    }

    ~KSummon()
    {
        if (KSystemInfo.IsLog)
            Debug.Log("KSummon:~KSummon()() destroy:" + smParam.actionInstanceID);
    }

    public void Init()
    {
    }

    void Update()
    {
    }
}
