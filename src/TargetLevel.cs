/*
 * Level-layout marker for one target. Spawn instantiates a moving or falling prefab, or a staying
 * one, from LevelManager under this transform and hands it this object's DOTweenPath, FallingTime
 * and flags. In the editor, OnDrawGizmos can pin the marker and its path to ground height and
 * draws it coloured by kind.
 */
using UnityEngine;
using DG.Tweening;


public class TargetLevel : MonoBehaviour
{
    [Tooltip("Мишень неуязвима")]
    public bool invulnarable;
    [Tooltip("Засчитывать мишень в зачет по мисии, если нужно сбить мишени")]
    public bool countUpLevel;

    public bool alwaysOnGround = true;

    public void Spawn()
    {
        var movingPath = GetComponent<DOTweenPath>();
        var fallingTime = GetComponent<FallingTime>();

        GameObject target = null;
        // Having either component picks the falling/moving prefab. Both references go to Target,
        // null where absent.
        if (movingPath || fallingTime)
        {
            target = Instantiate(Singleton<LevelManager>.Instance.GetFallingMovingTarget(), transform, false);
        }
        else
        {
            target = Instantiate(Singleton<LevelManager>.Instance.GetStayingTarget(), transform, false);
        }
        // Instantiated without keeping world position, then reset so the target sits exactly on
        // this marker.
        target.transform.localRotation = Quaternion.identity;
        target.transform.localPosition = Vector3.zero;

        target.GetComponentInChildren<Target>().SetAdditionalBehavior(movingPath, fallingTime);
        target.GetComponentInChildren<Target>().SetInvulnarable(invulnarable, countUpLevel);
    }

    public void ExecGameOver()
    {
        // The fail type is set before the state change, so it is already in place when GameOver is
        // entered.
        Singleton<GameManager>.Instance.GameFailedType = GameFailedType.TargetOutOfBounds;
        Singleton<GameManager>.Instance.ChangeState(GameState.GameOver);
    }

    void OnDrawGizmos()
    {
        if (alwaysOnGround)
        {
            // Gizmo drawing runs repeatedly in the editor, so this keeps rewriting y to -4 on the
            // marker and on every waypoint.
            transform.position = new Vector3(transform.position.x, -4, transform.position.z);

            if (GetComponent<DOTweenPath>())
            {
                var movingPath = GetComponent<DOTweenPath>();
                for (int i = 0; i < movingPath.wps.Count; i++)
                {
                    movingPath.wps[i] = new Vector3(movingPath.wps[i].x, -4, movingPath.wps[i].z);
                }
            }
        }

        var movin = GetComponent<DOTweenPath>();
        var fallin = GetComponent<FallingTime>();
        if (movin && fallin)
        {
            // Yellow means path plus falling, green path only, red falling only, and white
            // neither. Lines join consecutive waypoints taken as world positions.
            Gizmos.color = Color.green + Color.red;
            for (int i = 0; i < movin.wps.Count - 1; i++)
            {
                Gizmos.DrawLine(movin.wps[i], movin.wps[i + 1]);
            }
        }
        else if (movin)
        {
            Gizmos.color = Color.green;
            for (int i = 0; i < movin.wps.Count - 1; i++)
            {
                Gizmos.DrawLine(movin.wps[i], movin.wps[i + 1]);
            }
        }
        else if (fallin)
        {
            Gizmos.color = Color.red;
        }
        else
        {
            Gizmos.color = Color.white;
        }

        Gizmos.DrawSphere(transform.position, 1);
    }
}
