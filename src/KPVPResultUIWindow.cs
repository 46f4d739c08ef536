/*
 * Shows the outcome of a PvP match and offers two ways out, back to the home scene or straight
 * into another match. OnCreate finds the fail and win objects, both point labels and both buttons,
 * and hides both result objects. It enables the replay button only when the player holds medal
 * points. The owner then calls InitResult to reveal the matching outcome object and write both
 * point values. The two click handlers are virtual, so a subclass can swap the destination while
 * keeping the same layout.
 */
using LANLETEC;
using Net;
using Net.sendpacket;
using UnityEngine;

public class KPVPResultUIWindow : LANLETEC.UIBaseRoot
{
    protected UILabel pointLabel;

    protected UILabel rstPointLabel;

    /// <summary>
    /// Indexed by the numeric value of KResultUIProcess.GAMERESULT: slot 0 is the fail object
    /// (FAILEED) and slot 1 is the win object (SUCCESS).
    /// </summary>
    protected GameObject[] resultOBJ = new GameObject[2];

    protected override void OnCreate()
    {
        this.resultOBJ[0] = base.transform.Find("Camera/view/Anchor_Center/fail").gameObject;
        this.resultOBJ[1] = base.transform.Find("Camera/view/Anchor_Center/win").gameObject;
        this.resultOBJ[0].gameObject.SetActive(false);
        this.resultOBJ[1].gameObject.SetActive(false);
        this.pointLabel = base.transform.Find("Camera/view/Anchor_Center/Result/point_val").GetComponent<UILabel>();
        this.rstPointLabel = base.transform.Find("Camera/view/Anchor_Center/Result/rstPoint_val").GetComponent<UILabel>();
        base.SetChildButtonMessage("Camera/view/Anchor_Center/Btn_Gohome", "ClickReturnLobby", string.Empty, UIPlaySound.Trigger.OnClick);
        base.SetChildButtonMessage("Camera/view/Anchor_Center/Btn_Again", "ClickReturnPVP", string.Empty, UIPlaySound.Trigger.OnClick);
        // Regular and bonus medal points are added together, so either pool alone is enough to
        // allow another match; for example 0 + 1 = 1 enables the button.
        int num = KGlobalData.Ins.MyUserData.MyWallet.PvPMedalPoint + KGlobalData.Ins.MyUserData.MyWallet.BonusPvPMedalPoint;
        if (num > 0)
        {
            base.SetChildImageButtonEnable("Camera/view/Anchor_Center/Btn_Again", true);
        }
        else
        {
            base.SetChildImageButtonEnable("Camera/view/Anchor_Center/Btn_Again", false);
        }
    }

    public virtual void InitResult(KResultUIProcess.GAMERESULT result, int point, int rstPoint)
    {
        // The enum value is used directly as the array index, so InitResult must run after
        // OnCreate has filled resultOBJ.
        this.resultOBJ[(int)result].gameObject.SetActive(true);
        // The shared builder is cleared before each value; otherwise the second label would also
        // carry the first number.
        this.stringBuilder.Remove(0, this.stringBuilder.Length);
        // "n0" gives a whole number with culture group separators, for example 12345 becomes
        // "12,345" under an English culture.
        this.stringBuilder.AppendFormat("{0:n0}", point);
        this.pointLabel.text = this.stringBuilder.ToString();
        this.stringBuilder.Remove(0, this.stringBuilder.Length);
        this.stringBuilder.AppendFormat("{0:n0}", rstPoint);
        this.rstPointLabel.text = this.stringBuilder.ToString();
    }

    public virtual void ClickReturnLobby()
    {
        // HomeState is set before loading "Home" so the home scene can read which screen to open.
        KGlobalData.Ins.HomeState = HOMESTATE.STATE_PVP_CHAMPIONLEAGUE;
        KSingleton<KSceneSystem>.ins.LoadScene("Home");
    }

    public virtual void ClickReturnPVP()
    {
        CUIHomeManager.ReStartPVP();
    }
}
