/*
 * Routes events through string keys built from an instance type or ID, a unique ID or class name,
 * and an event type, joined by underscores. Handlers are stored in one sorted map with one
 * delegate per key. Notify calls a handler through reflection with loose arguments. The typed
 * OnCreate and OnGetCharReference methods cast the stored delegate to a known delegate type, so
 * they can return a result. A missing key is a silent no-op, or gives null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Key 
/// </summary>
public static class EKey
{
    /// <summary>
    /// For example, an instance type named Player, class name "Hero" and an event named Hit give
    /// "Player_Hero_Hit".
    /// </summary>
    public static string Make(CHARACTER_TYPE InstanceType, string className, KEventType eventType)
    {
        return String.Format("{0}_{1}_{2}", InstanceType.ToString(), className, eventType.ToString());
    }

    /// <summary>
    /// The string form gives the same key as the CHARACTER_TYPE form when strInstanceType equals
    /// the enum's ToString, so both kinds of overload reach the same handlers.
    /// </summary>
    public static string Make(string strInstanceType, string strUniqueID, KEventType eventType)
    {
        return String.Format("{0}_{1}_{2}", strInstanceType, strUniqueID, eventType.ToString());
    }

    public static string Make(string strInstanceType, int uniqueID, KEventType eventType)
    {
        return String.Format("{0}_{1}_{2}", strInstanceType, uniqueID.ToString(), eventType.ToString());
    }

    public static string Make(CHARACTER_TYPE instanceType, int uniqueID, KEventType eventType)
    {
        // The int ID becomes a string first, so ID 7 here and "7" in the string overload give the
        // same key.
        return Make(instanceType, uniqueID.ToString(), eventType);
    }

    /// <summary>
    /// This two-part key ("{instanceID}_{eventType}") never equals a three-part key for the same
    /// event, even when the IDs match.
    /// </summary>
    public static string Make(string instanceID, KEventType eventType)
    {
        return String.Format("{0}_{1}", instanceID, eventType.ToString());
    }
}

public class KEventManager
{
    /// <summary>
    /// Maps each event key to the single delegate registered for it; keys are kept in ordinal
    /// string order.
    /// </summary>
    private SortedDictionary<string, MulticastDelegate> _delegates;

    static KEventManager _ins = null;
    public static KEventManager Ins
    {
        get
        {
            // The single instance is created lazily on first access and is reused after that.
            if (_ins == null) _ins = new KEventManager();
            return _ins;
        }
    }

    private KEventManager()
    {
        _delegates = new SortedDictionary<string, MulticastDelegate>();
    }

    public void Init()
    {
    }

    public void Add(CHARACTER_TYPE InstanceType, int uniqueID, KEventType eventType, Delegate dele)
    {
        string key = EKey.Make(InstanceType, uniqueID.ToString(), eventType);
        Add(key, dele);
    }

    public void Add(CHARACTER_TYPE InstanceType, string className, KEventType eventType, Delegate dele)
    {
        string key = EKey.Make(InstanceType, className, eventType);
        Add(key, dele);
    }

    public void Add(string instanceID, KEventType eventType, Delegate dele)
    {
        string key = EKey.Make(instanceID, eventType);
        Add(key, dele);
    }

    public void Add(string eventKey, Delegate dele)
    {
        // Registering again under a taken key is ignored, so the first handler stays; Remove the
        // key first to replace it.
        if (_delegates.ContainsKey(eventKey))
        {
            return;// already exist
        }

        // Every C# delegate derives from MulticastDelegate, so a non-null dele is stored
        // unchanged.
        _delegates.Add(eventKey, dele as MulticastDelegate);
    }

    public void Remove(string eventKey)
    {
        _delegates.Remove(eventKey);
    }

    public void Remove(string strCharacterType, int uniqueID, KEventType eventType)
    {
        string key = EKey.Make(strCharacterType, uniqueID.ToString(), eventType);
        Remove(key);
    }

    public void Remove(CHARACTER_TYPE InstanceType, string className, KEventType eventType)
    {
        string key = EKey.Make(InstanceType, className, eventType);
        Remove(key);
    }

    public void Remove(string InstanceID, KEventType eventType)
    {
        string key = EKey.Make(InstanceID, eventType);
        Remove(key);
    }

    public void Remove(CHARACTER_TYPE InstanceType, int uniqueID, KEventType eventType)
    {
        // Goes through the string-ID overload, so the key matches one registered with an int ID.
        Remove(InstanceType, uniqueID.ToString(), eventType);
    }

    //ONE PARM
    public void Notify(CHARACTER_TYPE InstanceType, int UniqueID, KEventType eventType, params object[] args)
    {
        Notify(InstanceType, UniqueID.ToString(), eventType, args);
    }

    public void Notify(CHARACTER_TYPE InstanceType, string strUniqueID, KEventType eventType, params object[] args)
    {
        string key = EKey.Make(InstanceType, strUniqueID, eventType);
        Notify(key, args);
    }

    public void Notify(string strEventInstanceType, int UniqueID, KEventType eventType, params object[] args)
    {
        string key = EKey.Make(strEventInstanceType, UniqueID.ToString(), eventType);
        Notify(key, args);
    }

    public void Notify(string eventKey, params object[] args)
    {
        if (!_delegates.ContainsKey(eventKey))
            return;

        var multicastDelegate = _delegates[eventKey];
        // DynamicInvoke checks args at run time; their count and types must match the handler's
        // signature, or the call throws.
        multicastDelegate.DynamicInvoke(args);
    }


    //ONE RETURN with ONE PARM
    public KBullet OnCreateBulletFx(CHARACTER_TYPE attackerInstanceType, int UniqueID, KEventType eventType, KAParamBullet param)
    {
        string key = EKey.Make(attackerInstanceType, UniqueID, eventType);
        return OnCreateBulletFx(key, param);
    }

    public KBullet OnCreateBulletFx(string eventKey, KAParamBullet param)
    {
        if (!_delegates.ContainsKey(eventKey))
            return null;

        // The handler registered under this key must be of this delegate type; if it is not, the
        // cast gives null and the call below fails.
        var multicastDele = _delegates[eventKey] as EventDele.OnCreateBulletFx;

        // If the stored delegate holds several targets, the value returned is the one from the
        // last target invoked.
        return multicastDele(param);
    }

    //ONE RETURN with ONE PARM
    public KAnCompHeadUp OnCreateHeadUpFx(
        CHARACTER_TYPE charType, int UniqueID, KEventType eventType, KAParamAbnormal anParam)
    {
        string key = EKey.Make(charType, UniqueID, eventType);
        return OnCreateHeadUpFx(key, anParam);
    }

    public KAnCompHeadUp OnCreateHeadUpFx(string eventKey, KAParamAbnormal anParam)
    {
        if (!_delegates.ContainsKey(eventKey))
            return null;

        var multicastDele = _delegates[eventKey] as EventDele.OnCreateHeadUpFx;

        return multicastDele(anParam);
    }

    //ONE RETURN with ONE PARM
    public KAnCompFootFx OnCreateFootFx(CHARACTER_TYPE charType, int UniqueID, KEventType eventType, KAParamAbnormal anParam)
    {
        // Unlike the other typed calls, this one does its own lookup instead of going through a
        // string-key overload.
        string key = EKey.Make(charType, UniqueID, eventType);

        if (!_delegates.ContainsKey(key))
            return null;

        var multicastDele = _delegates[key] as EventDele.OnCreateFootFx;

        return multicastDele(anParam);
    }

    public KSkillBuffComp OnCreateHeadUpFxSB(
        CHARACTER_TYPE charType, int UniqueID, KEventType eventType, KAParamSkillBuff param)
    {
        string key = EKey.Make(charType, UniqueID, eventType);
        return OnCreateHeadUpFxSB(key, param);
    }

    public KSkillBuffComp OnCreateHeadUpFxSB(string eventKey, KAParamSkillBuff param)
    {
        if (!_delegates.ContainsKey(eventKey))
            return null;

        var multicastDele = _delegates[eventKey] as EventDele.OnCreateHeadUpFxSB;
        return multicastDele(param);
    }

    public KCharacter OnGetCharReference(CHARACTER_TYPE charType, int UniqueID, KEventType eventType)
    {
        string key = EKey.Make(charType, UniqueID, eventType);
        return OnGetCharReference(key);
    }

    public KCharacter OnGetCharReference(string eventKey)
    {
        if (!_delegates.ContainsKey(eventKey))
            return null;

        var multicastDele = _delegates[eventKey] as EventDele.OnGetCharReference;
        // Takes no arguments; the registered handler alone decides which character it returns.
        return multicastDele();
    }
}
