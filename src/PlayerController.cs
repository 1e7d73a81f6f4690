/*
 * Reads touches only while the GameManager's state is Play or Continue. Began resets dragDistance
 * and each Moved phase adds to it while turning the view, so Ended can tell a tap from a drag.
 * Fire spends a round on the shared Gamefield, passes a raycast hit to the Target on the collider
 * or a parent, then asks the Gamefield to check for game end.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using CyneVik.Tir3D;

/// <summary>
/// The view: while playing a touch drag turns it, and a tap off the UI fires one bullet along its
/// centre.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public Transform handsHolder;
    public float degreesPerPixel = 0.1f;

    private GameObject hands;
    private float yaw, pitch, dragDistance;

    public void ToggleWeaponVisible(bool visible)
    {
        if (hands == null)
        {
            // Created on the first call, under handsHolder; later calls only show or hide it.
            hands = Instantiate(Singleton<LevelManager>.Instance.GetHandsPrefab(), handsHolder);
        }
        hands.SetActive(visible);
    }

    void Update()
    {
        GameState state = Singleton<GameManager>.Instance.GameState;
        if ((state == GameState.Play || state == GameState.Continue) && Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    dragDistance = 0f;
                    break;
                case TouchPhase.Moved:
                    dragDistance += touch.deltaPosition.magnitude;
                    // Example: a saved sensitivity of 2 gives 0.2 degrees per pixel, so a 50-pixel
                    // drag to the right adds 10 to yaw.
                    float step = PlayerPrefsX.GetFloat(Vars.SENSEVITY, Vars.DEFAULT_SENSEVITY) * degreesPerPixel;
                    yaw += touch.deltaPosition.x * step;
                    // Dragging up lowers pitch, which tilts the view up; the clamp at 80 keeps it
                    // short of straight up or down.
                    pitch = Mathf.Clamp(pitch - touch.deltaPosition.y * step, -80f, 80f);
                    transform.localRotation = Quaternion.Euler(pitch, yaw, 0f);
                    break;
                case TouchPhase.Ended:
                    // Moving less than the UI drag threshold counts as a tap.
                    if (dragDistance < EventSystem.current.pixelDragThreshold && Utils.IsNotUIClick())
                    {
                        Fire();
                    }
                    break;
            }
        }
    }

    void Fire()
    {
        Gamefield gamefield = Singleton<Gamefield>.Instance;
        // The round is spent before the raycast, so a miss costs one too.
        gamefield.leftAmmo--;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            Target target = hit.collider.GetComponentInParent<Target>();
            if (target)
            {
                target.Hit(hit.point);
            }
        }
        gamefield.CheckEndGame();
    }
}
