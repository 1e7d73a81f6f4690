using UnityEngine;

/// <summary>
/// Seconds before the target at this spawn point falls.
/// </summary>
public class FallingTime : MonoBehaviour
{
    public float time;
}
