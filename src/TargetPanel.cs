/*
 * One row of a level HUD or finish window for a TargetType. ShowIfNeed and UpdateInfo drive the
 * live counter. ShowIfNeedFinish decides visibility and fills the counter and score texts on the
 * finish window.
 */
using UnityEngine;
using UnityEngine.UI;
using CyneVik.Tir3D;

public class TargetPanel : MonoBehaviour
{
    public TargetType targetType;
    public Text counterText;

    [Header("For finish window")]
    public Text scoreText;

    /// <summary>
    /// Show and init panel if that achievement is need
    /// </summary>
    public void ShowIfNeed(float total)
    {
        // Visible only for totals strictly between 0 and 990. The first UpdateInfo passes -1, so a
        // Score panel shows the count alone.
        if (total > 0 && total < 990)
        {
            gameObject.SetActive(true);
            UpdateInfo(total,-1);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each type has its own rule. The result says whether the panel counts as shown; Score always
    /// returns true without changing visibility.
    /// </summary>
    public bool ShowIfNeedFinish(float target, float count, float score)
    {
        switch (targetType)
        {
            case TargetType.Targets:
                {
                    // Targets shows only when target is 0; for example, count 4 and score 200 give
                    // x4 and 200.
                    if (target == 0)
                    {
                        gameObject.SetActive(true);
                        counterText.text = string.Format("x{0}", count);
                        scoreText.text = string.Format("{0}", score);
                        return true;
                    }
                    else
                    {
                        gameObject.SetActive(false);
                        return false;
                    }
                }
            case TargetType.Ammo:
                {
                    // Ammo needs a positive target and some count left.
                    if (target > 0 && count > 0)
                    {
                        counterText.text = string.Format("x{0}", count);
                        scoreText.text = string.Format("{0}", score);
                        gameObject.SetActive(true);
                        return true;
                    }
                    else
                    {
                        gameObject.SetActive(false);
                        return false;
                    }
                }
            case TargetType.Time:
                {
                    if (target > 0)
                    {
                        // Time shows the count formatted as time, after a plus sign.
                        counterText.text = string.Format("+ {0}", Utils.FormatTime(count));
                        scoreText.text = string.Format("{0}", score);
                        gameObject.SetActive(true);
                        return true;
                    }
                    else
                    {
                        gameObject.SetActive(false);
                        return false;
                    }
                }
            case TargetType.Score:
                {
                    if (target > 0)
                    {
                        // With a target, the shown score is the surplus; for example, target 500
                        // and score 730 show 230.
                        scoreText.text = string.Format("{0}", score - target);
                    }
                    else
                    {
                        scoreText.text = string.Format("{0}", score);
                    }

                    return true;
                }
            default:
                {
                    // Other types return false and leave visibility alone.
                    return false;
                }
        }
    }

    /// <summary>
    /// For Score, total -1 means there is no total; the other types ignore total.
    /// </summary>
    public void UpdateInfo(float count, float total)
    {
        switch (targetType)
        {
            case TargetType.Ammo:
            case TargetType.Targets:
                {
                    counterText.text = string.Format("{0}x", Mathf.RoundToInt(count));

                    break;
                }
            case TargetType.Time:
                {
                    counterText.text = string.Format("{0}", Utils.FormatTime(count));
                    break;
                }
            case TargetType.Score:
                {
                    // For example, count 120.4 and total 300 give 120/300; with total -1 it shows
                    // just 120.
                    counterText.text = total > -1 ? string.Format("{0}/{1}", Mathf.RoundToInt(count), Mathf.RoundToInt(total)) : string.Format("{0}", Mathf.RoundToInt(count));
                    break;
                }
        }
    }
}
