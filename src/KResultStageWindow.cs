/*
 * Fills in a stage result panel with the play time, gold, points, a success or fail title, and an
 * experience box. Awake finds the labels and sprites, hides both titles, and attaches a
 * UILevelUPBox to the experience child. The owner then sets the values, InitExp seeds the box with
 * the local character and the total experience, and StarteExpAnimation plays the gauge. One
 * StringBuilder is cleared and reused for each label.
 */
using LANLETEC;
using System.Text;
using UnityEngine;

public class KResultStageWindow : MonoBehaviour
{
    private UILabel playTimeLabel;

    private UILabel goldLabel;

    private UILabel pointLabel;

    private UISprite faileedTitle;

    private UISprite successTitle;

    private UILevelUPBox levelBox;

    private StringBuilder stringBuilder = new StringBuilder();

    public KResultUIProcess.GAMERESULT GameResult
    {
        set
        {
            // The setter only turns a title on and never turns the other off, so it relies on
            // Awake having hidden both; setting it twice can leave both visible.
            if (value == KResultUIProcess.GAMERESULT.SUCCESS)
            {
                this.successTitle.gameObject.SetActive(true);
            }
            else
            {
                this.faileedTitle.gameObject.SetActive(true);
            }
        }
    }

    private void Awake()
    {
        this.playTimeLabel = base.transform.Find("Desc_ClearTime/Value_Label").GetComponent<UILabel>();
        this.goldLabel = base.transform.Find("Desc_GetGold/Value_Label").GetComponent<UILabel>();
        this.pointLabel = base.transform.Find("Desc_GetPoint/Value_Label").GetComponent<UILabel>();
        this.faileedTitle = base.transform.Find("Faileed").GetComponent<UISprite>();
        this.faileedTitle.gameObject.SetActive(false);
        this.successTitle = base.transform.Find("Success").GetComponent<UISprite>();
        this.successTitle.gameObject.SetActive(false);
        // The level box is added at runtime rather than read from the prefab, so InitExp and
        // StarteExpAnimation work only after Awake has run.
        this.levelBox = base.transform.Find("Result_exp").gameObject.AddComponent<UILevelUPBox>();
    }

    private void OnDestroy()
    {
        this.stringBuilder = null;
    }

    public void StarteExpAnimation()
    {
        this.levelBox.StartGaugeUP();
    }

    public void SetButtonMessage(GameObject target, string functionName)
    {
        // Each call adds another UIButtonMessage to the OK button, so calling it twice leaves two
        // handlers that both fire on a click.
        UIImageButton component = base.transform.Find("btn_OK").GetComponent<UIImageButton>();
        UIButtonMessage uIButtonMessage = component.gameObject.AddComponent<UIButtonMessage>();
        uIButtonMessage.target = target;
        uIButtonMessage.functionName = functionName;
    }

    public void SetGold(int gold)
    {
        this.stringBuilder.Remove(0, this.stringBuilder.Length);
        this.stringBuilder.AppendFormat("{0:n0}", gold);
        this.goldLabel.text = this.stringBuilder.ToString();
    }

    public void SetPoint(int point)
    {
        this.stringBuilder.Remove(0, this.stringBuilder.Length);
        // Points are written without group separators, unlike gold: 1500 appears as "1500".
        this.stringBuilder.Append(point);
        this.pointLabel.text = this.stringBuilder.ToString();
    }

    public void SetPlayTime(int min, int sec)
    {
        this.stringBuilder.Remove(0, this.stringBuilder.Length);
        // Both parts are padded to two digits with spaces around the colon, for example (3, 7)
        // gives "03 : 07".
        this.stringBuilder.AppendFormat("{0:00} : {1:00}", min, sec);
        this.playTimeLabel.text = this.stringBuilder.ToString();
    }

    public void InitExp(int totalExp)
    {
        this.levelBox.InitExp(KSingleton<KPlayerManager>.ins.GetMyCharacter(), totalExp);
    }
}
