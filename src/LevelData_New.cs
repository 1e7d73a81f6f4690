using UnityEngine;

/// <summary>
/// One level: its layout of TargetLevel spawn points and its goals; a goal of 0 is not set.
/// </summary>
[System.Serializable]
public class LevelData_New
{
    public GameObject prefab;
    public int targets;
    public int ammo;
    public float time;
    public int score;
}
