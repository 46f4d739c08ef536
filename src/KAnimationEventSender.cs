/*
 * Forwards animation events from the object holding an Animation to the nearest KCharacter on it
 * or above it. Each handler resends its own name through SendMessage to that character's
 * GameObject.
 */
using UnityEngine;

public class KAnimationEventSender : MonoBehaviour
{
    GameObject _target;

    /// <summary>
    /// Looks up the parent chain once; if no KCharacter is found, _target stays null and every
    /// event is dropped.
    /// </summary>
    void Start()
    {
        KCharacter character = GetComponentInParent<KCharacter>();
        if (character != null)
        {
            _target = character.gameObject;
        }
    }

    /// <summary>
    /// Sends only while _target's own active flag is set. SendMessage with default options reports
    /// an error if no component there has a method of that name.
    /// </summary>
    void Call(GameObject target, string functionName)
    {
        if (_target != null)
        { 
            if (_target.activeSelf)
            _target.SendMessage(functionName);
        }
    }

    void AniEventRunFXShot()
    {
        this.Call(_target, "AniEventRunFXShot");
    }
    void AniEventFXShot()
    {
        this.Call(_target, "AniEventFXShot");
    }
    void AniEventAttack1()
    {
        this.Call(_target, "AniEventAttack1");
    }
    void AniEventBulletShot()
    {
        this.Call(_target, "AniEventBulletShot");
    }
    void AniEventDieSkill()
    {
        this.Call(_target, "AniEventDieSkill");
    }

    // Hit Event
    void AniEventFXFire1()
    {
        this.Call(_target, "AniEventFXFire1");
    }
    void AniEventFXFire2()
    {
        this.Call(_target, "AniEventFXFire2");
    }

    void AniEventSkillCamShake()
    {
        this.Call(_target, "AniEventSkillCamShake");
    }

    void AniEventCamShake()
    {
        this.Call(_target, "AniEventCamShake");
    }

    void AniEventPlaySnd1()
    {
        this.Call(_target, "AniEventPlaySnd1");
    }

    void AniEventPlaySnd2()
    {
        this.Call(_target, "AniEventPlaySnd2");
    }

    void AniEventPlaySnd3()
    {
        this.Call(_target, "AniEventPlaySnd3");
    }

    void AniEventPlaySnd4()
    {
        this.Call(_target, "AniEventPlaySnd4");
    }

    void AniEventPlaySnd5()
    {
        this.Call(_target, "AniEventPlaySnd5");
    }
}
