/*
 * Tickets and total score kept in PlayerPrefsX. Static helpers change the stored values, and
 * Update rewrites the on-screen counters from them every frame. Adding score also sends milestone
 * events and reports the total to a leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;
using CyneVik.Utils;

public class PlayerScoreManager : Singleton<PlayerScoreManager>
{
    public Text[] ticketCounterTexts;
    public Text[] totalScorePlayerTexts;
    private void Update()
    {
        foreach (Text text in ticketCounterTexts)
        {
            text.text = string.Format("{0}x", PlayerPrefsX.GetInt(Vars.PLAYER_TICKETS, 0));
        }

        if (totalScorePlayerTexts != null)
        {
            foreach (Text text in totalScorePlayerTexts)
            {
                text.text = string.Format("{0}", PlayerPrefsX.GetInt(Vars.TOTAL_PLAYER_SCORE, 0));
            }
        }
    }
    /// <summary>
    /// Opens the free-ticket window of whichever of MenuManager and GameManager exists, or of both
    /// if both do.
    /// </summary>
    public void Button_FreeTickets()
    {
       
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        if (Singleton<MenuManager>.Instance)
        {
            Singleton<MenuManager>.Instance.windows.FreeTicketWindow.OpenWindow();
        }
        if (Singleton<GameManager>.Instance)
        {
            Singleton<GameManager>.Instance.windows.FreeTicketWindow.OpenWindow();
        }
    }

    public static void AddTotalPlayerScore(int countScore)
    {
        var TotalPlayerScore = PlayerPrefsX.GetInt(Vars.TOTAL_PLAYER_SCORE, 0);
        TotalPlayerScore += countScore;

        PlayerPrefsX.SetInt(Vars.TOTAL_PLAYER_SCORE, TotalPlayerScore);

        // One milestone per full 1000 points, each sent once because of its reachedN key. For
        // example, a total of 2350 gives reach 2, stores reached2 and sends reached2000. Only the
        // current milestone is checked, so a jump from 900 to 2100 skips 1 on that call.
        var reach = Mathf.FloorToInt(TotalPlayerScore / 1000f);
        if (reach > 0 && !PlayerPrefsX.HasKey("reached" + reach))
        {
            PlayerPrefsX.SetInt("reached" + reach, reach);
            Click4OfferEventTracker.SendEvent("reached" + reach * 1000);
        }
        // Every call reports the new total to leaderboard 0.
        GpGames.ReportLeaderboardScore(0, TotalPlayerScore, null, null);
    }

    public static void AddTickets(int countTickets)
    {
        var PlayerTickets = PlayerPrefsX.GetInt(Vars.PLAYER_TICKETS, 0);
        PlayerPrefsX.SetInt(Vars.PLAYER_TICKETS, PlayerTickets + countTickets);
    }

    public static void ClaimTickets(int claimingTickets)
    {
        var PlayerTickets = PlayerPrefsX.GetInt(Vars.PLAYER_TICKETS, 0);
        PlayerPrefsX.SetInt(Vars.PLAYER_TICKETS, PlayerTickets - claimingTickets);
    }

    public static bool HasTickets()
    {
        return PlayerPrefsX.GetInt(Vars.PLAYER_TICKETS, 0) > 0;
    }
}
