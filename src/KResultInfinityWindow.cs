/*
 * Fills in the infinity-tower result panel. Awake finds five child labels by name, and each setter
 * formats one value into its label. Because the labels are looked up in Awake, the setters must
 * not run before it.
 */
using UnityEngine;

public class KResultInfinityWindow : MonoBehaviour
{
    private UILabel clearStageLabel;

    private UILabel timeLabel;

    private UILabel scoreLabel;

    private UILabel goldLabel;

    private UILabel expLabel;

    private void Awake()
    {
        this.clearStageLabel = base.transform.Find("clear_val").GetComponent<UILabel>();
        this.timeLabel = base.transform.Find("endTime_val").GetComponent<UILabel>();
        this.scoreLabel = base.transform.Find("score_val").GetComponent<UILabel>();
        this.goldLabel = base.transform.Find("gold_val").GetComponent<UILabel>();
        this.expLabel = base.transform.Find("exp_val").GetComponent<UILabel>();
    }

    public void SetClearStage(int stage)
    {
        this.clearStageLabel.text = stage.ToString();
    }

    public void SetClearTime(float time)
    {
        // Seconds are cut to whole numbers and split into minutes and seconds, for example 125.7
        // becomes 125, shown as "02:05". Minutes are not wrapped into hours, so 3725 s shows as
        // "62:05".
        this.timeLabel.text = string.Format("{0:00}:{1:00}", (int)time / 60, (int)time % 60);
    }

    public void SetClearScore(int score)
    {
        // "n0" adds group separators, for example 1500 shows as "1,500".
        this.scoreLabel.text = string.Format("{0:n0}", score);
    }

    public void SetGold(int gold)
    {
        this.goldLabel.text = string.Format("{0:n0}", gold);
    }

    public void SetExp(int exp)
    {
        this.expLabel.text = string.Format("{0:n0}", exp);
    }
}
