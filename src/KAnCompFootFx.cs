/*
 * Keeps a foot effect object under its character, copying the character's position and yaw each
 * frame. Init_Comp turns off the object's NcAutoDestruct, so the object stays alive until
 * something destroys it, as KAbnormalHost.Remove does.
 */
using UnityEngine;

public class KAnCompFootFx : KObject
{
   public string actionInstanceID = string.Empty;
   public KCharacter kParent = null;
   public Transform trParent = null;

   protected override void OnInitialize()
   {
      base.OnInitialize();
   }

   protected override void OnFinalize()
   {
      base.OnFinalize();
   }

   public void Init()
   {
   }

   public void Init_Comp(KCharacter parentChar)
   {
      NcAutoDestruct autoDestruct = gameObject.GetComponent<NcAutoDestruct>();
      if (autoDestruct != null)
         autoDestruct.enabled = false;

      kParent = parentChar;

      if (kParent != null)
         trParent = kParent.transform;
   }

   protected override void OnUpdate(float deltaTime)
   {
      // Init_Comp must have set kParent before the first update; once the parent is not alive,
      // following stops and the object keeps its last pose.
      if (kParent.isAlive == false)
         return;

      Vector3 vPos = kParent.GetPosition();
      // Only yaw is copied; pitch and roll stay zero, so the effect stays level.
      Quaternion qRotate = Quaternion.Euler(0, kParent.transform.eulerAngles.y, 0);

      transform.position = vPos;
      transform.rotation = qRotate;
   }
}
