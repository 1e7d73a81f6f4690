/*
 * Shows the game-over popup. It pauses time, fills in the failure text and continue-bonus text
 * based on the GameManager's failure type, then wires the continue buttons. Out-of-ammo and
 * out-of-time failures can be continued by spending a ticket, which adds ammo and seconds to the
 * Gamefield and resumes play. The other two failure types only show the passive continue look.
 * Without tickets, both buttons open the free-ticket window. The menu and restart buttons restore
 * the time scale and show a full-screen ad before leaving.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverWindow : WindowPopup
{
    [Header("Game over")]
    public Text descriptionFailed;
    public Button spendTicketButton;
    public Button continueButton;
    public EventTrigger continueEventTrigger;
    public Text bonusContinueText;

    public GameObject continueActive;
    public GameObject continuePassive;

    public override void OpenWindow()
    {
        // Freezes gameplay while the window is open; each button path that closes the window sets
        // the time scale back to 1.
        Time.timeScale = 0f;

        switch (Singleton<GameManager>.Instance.GameFailedType)
        {
            case GameFailedType.Ammo:
                descriptionFailed.text = "Out of ammo";
                bonusContinueText.text = string.Format("(+{0} bullets +{1} sec)", GameSettings.COUNT_AMMO_PER_CONTINUE, GameSettings.COUNT_SECONDS_PER_CONTINUE);
                break;
            case GameFailedType.Time:
                descriptionFailed.text = "Time is over";
                bonusContinueText.text = string.Format("(+{0} bullets +{1} sec)", GameSettings.COUNT_AMMO_PER_CONTINUE, GameSettings.COUNT_SECONDS_PER_CONTINUE);
                break;
            case GameFailedType.NotAliveTargets:
                bonusContinueText.text = string.Empty;
                descriptionFailed.text = "Сonditions are not met";
                break;
            case GameFailedType.TargetOutOfBounds:
                bonusContinueText.text = string.Empty;
                descriptionFailed.text = "The goal disappeared";
                break;
            default:
                // Any failure type not handled above throws, so a new GameFailedType value needs
                // its own case here.
                throw new ArgumentOutOfRangeException();
        }

        UpdateListners();

        base.OpenWindow();
    }

    private void UpdateListners()
    {
        // Old listeners are cleared first because this runs on every open and can run again
        // through the free-ticket window callback; without this, handlers would stack and fire
        // more than once per click.
        spendTicketButton.onClick.RemoveAllListeners();
        continueButton.onClick.RemoveAllListeners();

        // These two failures offer no continue: the trigger is disabled, neither button gets a
        // listener, and only the passive look shows.
        if (Singleton<GameManager>.Instance.GameFailedType == GameFailedType.NotAliveTargets ||
            Singleton<GameManager>.Instance.GameFailedType == GameFailedType.TargetOutOfBounds)
        {
            continueEventTrigger.enabled = false;
            continueActive.SetActive(false);
            continuePassive.SetActive(true);
        }
        else
        {
            if (PlayerScoreManager.HasTickets())
            {
                continueEventTrigger.enabled = true;
                continueActive.SetActive(true);
                continuePassive.SetActive(false);

                spendTicketButton.onClick.AddListener(ContinueGame);
                continueButton.onClick.AddListener(ContinueGame);
            }
            else
            {
                continueEventTrigger.enabled = false;

                spendTicketButton.onClick.AddListener(() =>
                {
                    // Hands UpdateListners to the free-ticket window, so that when it is invoked
                    // the buttons are rewired against the new ticket count.
                    Singleton<GameManager>.Instance.windows.FreeTicketWindow.OpenWindow(UpdateListners);
                });
                continueButton.onClick.AddListener(() =>
                {
                    Singleton<GameManager>.Instance.windows.FreeTicketWindow.OpenWindow(UpdateListners);
                });

                continueActive.SetActive(false);
                continuePassive.SetActive(true);
            }
        }
    }

    private void ContinueGame()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        Time.timeScale = 1f;
        // Spends Vars.COUNT_TICKETS_FOR_ADS tickets (currently 1), then grants the continue bonus
        // before switching to the Continue state.
        PlayerScoreManager.ClaimTickets(Vars.COUNT_TICKETS_FOR_ADS);
        Singleton<Gamefield>.Instance.leftAmmo += GameSettings.COUNT_AMMO_PER_CONTINUE;
        Singleton<Gamefield>.Instance.leftTime += GameSettings.COUNT_SECONDS_PER_CONTINUE;
        Singleton<GameManager>.Instance.ChangeState(GameState.Continue);
    }


    public void Button_GoMenu()
    {
        Time.timeScale = 1f;
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        CyneVik.Ads.AdManager.Instance.ShowFull();
        SceneManager.LoadScene(Vars.MAIN_MENU_SCENE_INDEX);
    }

    public void Button_RestartLevel()
    {
        Time.timeScale = 1f;
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        CloseWindow();
        CyneVik.Ads.AdManager.Instance.ShowFull();
        Singleton<LevelManager>.Instance.LoadSelectLevel();
    }
}
