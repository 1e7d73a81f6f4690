/*
 * Level progress store and scene router. The selection, finished count and per-level score and
 * stars persist through PlayerPrefsX, and a level's status comes from comparing its index with the
 * finished count. The selected level maps to a build scene index, which also picks the
 * GameConstructor prefab set used for hands and targets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using CyneVik.Tir3D;
using CyneVik.GameConstructor;

public class LevelManager : Singleton<LevelManager>
{
	public LevelData_New[] levelDatas;

    private Scene loadedLevel;

	public int SelectedLevel
	{
		get { return PlayerPrefsX.GetInt(Vars.SELECTED_LEVEL, 0); }
		set 
		{ 
			// Clamped so SelectedLevelData can always index levelDatas.
			value = Mathf.Clamp (value, 0, levelDatas.Length-1); 
			PlayerPrefsX.SetInt(Vars.SELECTED_LEVEL, value);
		}
	}

	public int CurrentLevelsFinished
	{
		get { return PlayerPrefsX.GetInt(Vars.COUNT_COMPLETED_LEVELS, 0);}
		set
		{
			// The upper bound is Length, not Length-1, so when every level is finished no level is
			// AVAIBLE.
			value = Mathf.Clamp (value, 0, levelDatas.Length);
			PlayerPrefsX.SetInt (Vars.COUNT_COMPLETED_LEVELS, value);
		}
	}

	public int NextLevel
	{
		get { return Mathf.Clamp (SelectedLevel + 1, 0, levelDatas.Length - 1); }
	}

	public LevelData_New SelectedLevelData
	{
		get { return levelDatas [SelectedLevel]; }
	}

    private void Awake()
    {
        // Each BLOCKED level in turn becomes the AVAIBLE one, so every level ends up open and the
        // last one AVAIBLE.
        if (CyneVik.Utils.Godmode.AmIGod())
        {
            for (int i = 0; i < levelDatas.Length; i++)
            {
                if (GetLevelStatus(i) == StatusLevel.BLOCKED)
                {
                    CurrentLevelsFinished = i;
                }
            }
        }
    }

    public StatusLevel GetLevelStatus(int levelIndex)
	{
		// For example, with CurrentLevelsFinished 3, indices 0-2 are FINISHED, 3 is AVAIBLE, and 4
		// and up are BLOCKED.
		if (levelIndex < CurrentLevelsFinished) 
		{
			return StatusLevel.FINISHED;
		}
		else if(levelIndex == CurrentLevelsFinished)
		{
			return StatusLevel.AVAIBLE;
		}

		return StatusLevel.BLOCKED;
	}

	public void LoadSelectLevel()
	{
        // Build indices 0 and 1 are skipped, so level scenes start at 2.
        SceneManager.LoadScene (GetSceneIndex() + 2);
    }

    public int GetSceneIndex()
    {
        // Each run of changeSceneEach consecutive levels shares one scene, and levels cycle over
        // the sceneCount-2 level scenes. For example, with changeSceneEach 5 and 5 scenes: level
        // 17 gives 17/5 = 3, 3 % 3 = 0, so scene 2 loads.
        return SelectedLevel / SingletonPrefab<GameConstructor>.Instance.changeSceneEach % (SceneManager.sceneCountInBuildSettings - 2);
    }

    public GameObject GetHandsPrefab()
    {
        // Takes element 1 of the collection for the current scene index; the two target getters
        // below do the same.
        return SingletonPrefab<GameConstructor>.Instance.playerHands[GetSceneIndex()].collection[1] as GameObject; 
    }

    public GameObject GetStayingTarget()
    {
        return SingletonPrefab<GameConstructor>.Instance.stayingTarget[GetSceneIndex()].collection[1] as GameObject; 
    }
    public GameObject GetFallingMovingTarget()
    {
        return SingletonPrefab<GameConstructor>.Instance.canMovingTarget[GetSceneIndex()].collection[1] as GameObject;
    }

    public static void SetScoreForLevel(int indexLevel, int score)
    {
        PlayerPrefsX.SetInt(Vars.SCORE_LEVEL_INFO_PREFIX + indexLevel, score);
    }

    public static int GetScoreForLevel(int indexLevel)
    {
        return PlayerPrefsX.GetInt(Vars.SCORE_LEVEL_INFO_PREFIX + indexLevel, 0);
    }


    public static void SetStarsForLevel(int indexLevel, int stars)
    {
        PlayerPrefsX.SetInt(Vars.STARS_LEVEL_INFO_PREFIX + indexLevel, stars);
    }

    public static int GetStarsForLevel(int indexLevel)
    {
        // A level with no stored value reports 1 star.
        return PlayerPrefsX.GetInt(Vars.STARS_LEVEL_INFO_PREFIX + indexLevel, 1);
    }
}
