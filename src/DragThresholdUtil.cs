/*
 * Scales the event system's pixel drag threshold by screen dpi over 160 at start, never lowering
 * it below the default.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragThresholdUtil : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        var defaultDragThreshold = EventSystem.current.pixelDragThreshold;
        EventSystem.current.pixelDragThreshold = Mathf.Max(defaultDragThreshold,
            (int)(defaultDragThreshold * Screen.dpi / 160f));
    }

}
