/*
 * Page button for a paginator. InitPaginator sets the 1-based page number and the pressed look,
 * and adds a pointer-click entry to the EventTrigger. The entry plays a click sound and passes the
 * 0-based page index to the caller's action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PaginatorItemPrefab : MonoBehaviour
{
	public EventTrigger eventTrigger;

	public Text[] numberPageTexts;
	public GameObject pressedPart, unPressedPart;

	int indexPage;
	bool active;

	/// <summary>
	/// Setting IsActive swaps which of the pressed and unpressed parts is visible.
	/// </summary>
	public bool IsActive
	{
		set
		{
			active = value;
			if (active) 
			{
				pressedPart.SetActive (true);
				unPressedPart.SetActive (false);
			} 
			else 
			{
				pressedPart.SetActive (false);
				unPressedPart.SetActive (true);
			}
		}

		get
		{
			return active;
		}
	}
    internal void InitPaginator(int indexPage, bool isActive, System.Action<int> selectPageAction)
    {
        this.indexPage = indexPage;
        foreach (Text text in numberPageTexts)
        {
            text.text = (this.indexPage + 1).ToString();
        }

        IsActive = isActive;

        EventTrigger.Entry entryClick = new EventTrigger.Entry();
        entryClick.eventID = EventTriggerType.PointerClick;
        // The lambda reads the indexPage field when clicked, not the parameter.
        entryClick.callback.AddListener((BaseEventData) =>
        {
            SingletonPrefab<SoundManager>.Instance.PlayMenuClickSound();

            selectPageAction(this.indexPage);
        });

        eventTrigger.triggers.Add(entryClick);
    }
}
