/*
 * Popup that offers one ticket for watching a rewarded ad. Each open first checks whether any ad
 * network is ready, then switches the text, the accept visuals and the accept event trigger
 * between an active and a disabled look. Accepting shows the ad and grants the ticket inside its
 * callbacks; cancelling grants nothing. Every close path runs the optional caller callback before
 * CloseWindow, so the caller sees the ticket count already updated.
 */
using UnityEngine;
using UnityEngine.UI;
using CyneVik.Ads;
using UnityEngine.EventSystems;
using CyneVik.Utils;

public class FreeTicketWindow : WindowPopup
{

    /// <summary>
    /// Set only by the overload that takes a callback, and run before the window closes on each
    /// button path.
    /// </summary>
    System.Action afterCloseCallback = null;
    public Text descriptionText;
    public EventTrigger acceptEventTrigger;

    public GameObject acceptNormal;
    public GameObject acceptDisabled;


    public override void OpenWindow()
    {
        // Cleared so that a callback from an earlier open does not run when the window is opened
        // without one.
        afterCloseCallback = null;
        CheckAdsAccess();
        base.OpenWindow();
    }


    internal void OpenWindow(System.Action updateListners)
    {
        afterCloseCallback = updateListners;
        CheckAdsAccess();
        base.OpenWindow();
    }

    void CheckAdsAccess()
    {
        if (AdManager.Instance.IsReadyAnyNetwork())
        {
            descriptionText.text = "See ADS to get more tickets";
            acceptEventTrigger.enabled = true;
            acceptNormal.SetActive(true);
            acceptDisabled.SetActive(false);
        }
        else
        {
            descriptionText.text = "Video is not available. \r\n Please try again later.";
            acceptEventTrigger.enabled = false;
            acceptNormal.SetActive(false);
            acceptDisabled.SetActive(true);
        }
    }

    public void Button_Accept()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        AdManager.Instance.ShowRewarded(() =>
        {
            PlayerScoreManager.AddTickets(1);
            if (afterCloseCallback != null) afterCloseCallback();
            CloseWindow();
        }, () =>
        {
            // The second callback to ShowRewarded grants a ticket only when Godmode.AmIGod()
            // returns true.
            if(CyneVik.Utils.Godmode.AmIGod()) PlayerScoreManager.AddTickets(1);
            if (afterCloseCallback != null) afterCloseCallback();
            CloseWindow();
        });
    }

    public void Button_Cancel()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        if (afterCloseCallback != null) afterCloseCallback();
        CloseWindow();
    }

}
