/*
 * Head-up effect for an abnormal entry; when it is enabled, its auto-destruct is switched off so
 * it lives until KAbnormalHost.Remove destroys it.
 */
using UnityEngine;

public class KAnCompHeadUp : KObject
{
  public string actionInstanceID = string.Empty;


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

  /// <summary>
  /// When passed false, NcAutoDestruct stays active and the effect can destroy itself.
  /// </summary>
  public void Init_HeadUpFx(bool bHeadUpFx)
  {
    if (bHeadUpFx == true)
    {
      NcAutoDestruct autoDestruct = gameObject.GetComponent<NcAutoDestruct>();
      if (autoDestruct != null)
        autoDestruct.enabled = false;
    }
  }

  protected override void OnUpdate(float deltaTime)
  {
  }
}
