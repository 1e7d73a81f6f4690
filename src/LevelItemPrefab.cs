/*
 * Level-select tile. UpdateLevelInfo shows the 1-based level number, one star object and the part
 * that matches the level's status, then wires the child buttons to start the level unless it is
 * blocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItemPrefab : MonoBehaviour
{
	public Text[] levelTexts;

    public GameObject[] stars;

	public GameObject finishedPart, avaiblePart, blockedPart;

	[HideInInspector]
	public int indexLevel;

    [HideInInspector]
    public StatusLevel statusLevel;

	public void UpdateLevelInfo(int _indexLevel, StatusLevel _statusLevel)
	{
		indexLevel = _indexLevel;
        statusLevel = _statusLevel;

		for (int i = 0; i < levelTexts.Length; i++) 
		{
			levelTexts [i].text = (indexLevel + 1).ToString ();
		}

        foreach (var starObj in stars)
        {
            starObj.SetActive(false);
        }
        // Only one entry of stars is shown, the one at index stars-1; for example, 3 earned stars
        // activates stars[2]. Unfinished levels show none.
        if (statusLevel == StatusLevel.FINISHED)
        {
            int numEarnStars = LevelManager.GetStarsForLevel(indexLevel);
            stars[numEarnStars - 1].SetActive(true);
        }

		finishedPart.SetActive (statusLevel == StatusLevel.FINISHED);
		avaiblePart.SetActive (statusLevel == StatusLevel.AVAIBLE);
		blockedPart.SetActive (statusLevel == StatusLevel.BLOCKED);

		// Passing true also finds buttons on inactive children. Listeners are cleared first so a
		// reused tile does not stack handlers, and a BLOCKED level leaves them with none.
		Button[] buttons = GetComponentsInChildren<Button> (true);
		for (int i = 0; i < buttons.Length; i++) 
		{
            buttons[i].onClick.RemoveAllListeners();
            switch (statusLevel) 
			{
			    case StatusLevel.AVAIBLE:
			    case StatusLevel.FINISHED:
			    {
                    buttons [i].onClick.AddListener(() =>
					{
						SingletonPrefab<SoundManager>.Instance.PlayLevelStarSound();

                        // The lambda reads the indexLevel field at click time. SelectedLevel must
                        // be set before LoadSelectLevel, which derives the scene from it.
                        Singleton<LevelManager>.Instance.SelectedLevel = indexLevel;
                        Singleton<MenuManager>.Instance.ChangeState (MenuState.Play);
                        Singleton<LevelManager>.Instance.LoadSelectLevel();
					});
				    break;
			    }
		    }
	    }
    }
}
