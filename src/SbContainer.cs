/*
 * Keyed store of active skill buffs, reached through SingletonSD by action instance ID.
 */
using UnityEngine;

public class SbContainer : SingletonSD<SbContainer, string, KSkillBuff> 
{
}
