/*
 * ScriptableObject asset holding a list of LevelData entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels : ScriptableObject
{
    public List<LevelData> levels;
}
