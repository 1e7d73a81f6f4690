using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FinishWindow : WindowPopup
{
    [Space(10)]
    public TargetPanel timeFinishTarget;
    public TargetPanel targetsFinishTarget;
    public TargetPanel ammoFinishTarget;
    public TargetPanel scoreFinishTarget;

    [Space(10)]
    public GameObject nextLevelButton;

    public GameObject[] stars;

    public Text totalScoreText;
    public Text recordText;

    public override void OpenWindow()
    {
        Time.timeScale = 0f;

        Singleton<Gamefield>.Instance.ClearField();

        CyneVik.Ads.AdManager.Instance.ShowFull();
		
		if(Singleton<LevelManager>.Instance.SelectedLevel == Singleton<LevelManager>.Instance.CurrentLevelsFinished)
		{
			Singleton<LevelManager>.Instance.CurrentLevelsFinished++;
		}
		
		if (Singleton<LevelManager>.Instance.SelectedLevel != Singleton<LevelManager>.Instance.levelDatas.Length - 1)
        {
            nextLevelButton.SetActive(true);
        }

        else
        {
            nextLevelButton.SetActive(false);
        }

        // click4offer event
        if (!PlayerPrefsX.HasKey("level" + (Singleton<LevelManager>.Instance.SelectedLevel + 1)))
        {
            PlayerPrefsX.SetBool("level" + (Singleton<LevelManager>.Instance.SelectedLevel + 1), true);
#if UNITY_IOS || UNITY_ANDROID
            Click4OfferEventTracker.SendEvent("level" + (Singleton<LevelManager>.Instance.SelectedLevel + 1));
#endif
		}

        int totalScore = 0;

        int ammoScore = Singleton<Gamefield>.Instance.leftAmmo * Vars.SCORE_PER_AMMO;

        if (ammoFinishTarget.ShowIfNeedFinish(Singleton<Gamefield>.Instance.levelAmmo, Singleton<Gamefield>.Instance.leftAmmo, ammoScore))
        {
            totalScore += ammoScore;
        }

        int targetsScore = Singleton<Gamefield>.Instance.hitTotalTargets * Vars.SCORE_PER_TARGETS;

        if (targetsFinishTarget.ShowIfNeedFinish(Singleton<Gamefield>.Instance.levelTargets, Singleton<Gamefield>.Instance.hitTotalTargets, targetsScore))
        {
            totalScore += targetsScore;
        }

        int timeScore = Mathf.RoundToInt(Singleton<Gamefield>.Instance.leftTime * Vars.SCORE_PER_SECOND);

        if (timeFinishTarget.ShowIfNeedFinish(Singleton<Gamefield>.Instance.levelTime, Singleton<Gamefield>.Instance.leftTime, timeScore))
        {
            totalScore += timeScore;
        }

        if (scoreFinishTarget.ShowIfNeedFinish(Singleton<Gamefield>.Instance.levelScore, Singleton<Gamefield>.Instance.accuracyScore,
            Singleton<Gamefield>.Instance.accuracyScore))
        {
            if (Singleton<Gamefield>.Instance.levelScore > 0)
            {
                totalScore += Singleton<Gamefield>.Instance.accuracyScore - Singleton<Gamefield>.Instance.levelScore;
            }
            else
            {
                totalScore += Singleton<Gamefield>.Instance.accuracyScore;
            }
        }

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }

        int newStars = Singleton<Gamefield>.Instance.GetCountStars(totalScore);
        stars[newStars - 1].SetActive(true);

        int prevStars = LevelManager.GetStarsForLevel(Singleton<LevelManager>.Instance.SelectedLevel);
        int prevScore = LevelManager.GetScoreForLevel(Singleton<LevelManager>.Instance.SelectedLevel);

        if (totalScore > prevScore)
        {
            LevelManager.SetScoreForLevel(Singleton<LevelManager>.Instance.SelectedLevel, totalScore);
            totalScore -= prevScore;

            bool setNewStars = newStars > prevStars;
            if (setNewStars)
            {
                int bonusForStars = (newStars - prevStars) * Vars.SCORE_PER_RECORD;
                totalScore += bonusForStars;
                totalScoreText.text = string.Format("+{0}", totalScore);
                recordText.text = string.Format("+{0} (next rang)", bonusForStars);
                recordText.gameObject.SetActive(true);

                LevelManager.SetStarsForLevel(Singleton<LevelManager>.Instance.SelectedLevel, newStars);
            }
            else
            {
                recordText.gameObject.SetActive(false);
            }

            PlayerScoreManager.AddTotalPlayerScore(totalScore);
        }
        else
        {
            totalScore = 0;
            recordText.gameObject.SetActive(false);
        }
        
        totalScoreText.text = string.Format("+{0}", totalScore);

        base.OpenWindow();
    }


    public void Button_GoMenu()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        Time.timeScale = 1f;
        CloseWindow();
        CyneVik.Ads.AdManager.Instance.ShowFull();
        SceneManager.LoadScene(Vars.MAIN_MENU_SCENE_INDEX);
    }

    public void Button_RestartLevel()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        Time.timeScale = 1f;
        CloseWindow();
        CyneVik.Ads.AdManager.Instance.ShowFull();
        Singleton<LevelManager>.Instance.LoadSelectLevel();
    }

    public void Button_NextLevel()
    {
        SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();
        Time.timeScale = 1f;
        CloseWindow();
        Singleton<LevelManager>.Instance.SelectedLevel = Singleton<LevelManager>.Instance.NextLevel;
        Singleton<LevelManager>.Instance.LoadSelectLevel();
    }
}
