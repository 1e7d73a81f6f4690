/*
 * Base popup driven by animator triggers. An isOpen flag makes repeated open or close calls do
 * nothing, and opening activates the object while closing only fires the hide trigger.
 */
using UnityEngine;

public class WindowPopup : MonoBehaviour
{
    public Animator animator;
    public string showTriggerKey = "Show";
    public string closeTriggerKey = "Hide";
    private bool isOpen;
    public virtual void OpenWindow()
    {
        if (!isOpen){
            gameObject.SetActive(true);
            animator.SetTrigger(showTriggerKey);
            isOpen = true;
        }
    }
    public virtual void CloseWindow()
    {
        if(isOpen){
            animator.SetTrigger(closeTriggerKey);
            isOpen = false;
        }

    }
}
