using UnityEngine;

/// <summary>
/// The level in play: builds its layout, keeps goals and counters, runs the timer and ends the
/// level.
/// </summary>
public class Gamefield : Singleton<Gamefield>
{
    public PlayerController playerController;

    public int levelAmmo, leftAmmo;
    public int levelTargets, hitTotalTargets;
    public float levelTime, leftTime;
    public int levelScore, accuracyScore;

    /// <summary>
    /// Total score for each star above the first, e.g. { 500, 1000 }: 700 gives 2 stars.
    /// </summary>
    public int[] starsScore;

    public TargetPanel ammoIndicator, targetsIndicator, timeIndicator, scoreIndicator;

    private GameObject field;

    void Start()
    {
        LevelData_New data = Singleton<LevelManager>.Instance.SelectedLevelData;
        levelAmmo = leftAmmo = data.ammo;
        levelTargets = data.targets;
        levelTime = leftTime = data.time;
        levelScore = data.score;

        ammoIndicator.ShowIfNeed(levelAmmo);
        targetsIndicator.ShowIfNeed(levelTargets);
        timeIndicator.ShowIfNeed(levelTime);
        scoreIndicator.ShowIfNeed(levelScore);

        field = Instantiate(data.prefab, transform);
        foreach (TargetLevel targetLevel in field.GetComponentsInChildren<TargetLevel>())
        {
            targetLevel.Spawn();
        }
    }

    void Update()
    {
        ammoIndicator.UpdateInfo(leftAmmo, -1);
        targetsIndicator.UpdateInfo(hitTotalTargets, -1);
        timeIndicator.UpdateInfo(leftTime, -1);
        scoreIndicator.UpdateInfo(accuracyScore, levelScore);

        GameState state = Singleton<GameManager>.Instance.GameState;
        // A level time of 0 means no time goal, so the clock does not run.
        if ((state == GameState.Play || state == GameState.Continue) && levelTime > 0)
        {
            leftTime -= Time.deltaTime;
            if (leftTime <= 0)
            {
                leftTime = 0;
                GameOver(GameFailedType.Time);
            }
        }
    }

    public void TargetHit(Target target, int score)
    {
        accuracyScore += score;
        if (target.countUpLevel)
        {
            hitTotalTargets++;
        }
    }

    /// <summary>
    /// Called after each shot. An unset goal (0) is always met; with neither a targets nor a score
    /// goal every counting target must be down.
    /// </summary>
    public void CheckEndGame()
    {
        bool standing = false;
        foreach (Target target in field.GetComponentsInChildren<Target>())
        {
            standing |= target.countUpLevel && !target.invulnarable && !target.isDown;
        }

        if (levelTargets > 0 || levelScore > 0
            ? hitTotalTargets >= levelTargets && accuracyScore >= levelScore
            : !standing)
        {
            Singleton<GameManager>.Instance.ChangeState(GameState.Finish);
        }
        else if (leftAmmo <= 0)
        {
            GameOver(GameFailedType.Ammo);
        }
        else if (!standing)
        {
            GameOver(GameFailedType.NotAliveTargets);
        }
    }

    void GameOver(GameFailedType failedType)
    {
        Singleton<GameManager>.Instance.GameFailedType = failedType;
        Singleton<GameManager>.Instance.ChangeState(GameState.GameOver);
    }

    public int GetCountStars(int totalScore)
    {
        int stars = 1;
        foreach (int score in starsScore)
        {
            if (totalScore >= score)
            {
                stars++;
            }
        }
        return Mathf.Min(stars, 3);
    }

    public void ClearField()
    {
        Destroy(field);
    }
}
