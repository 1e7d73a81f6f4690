using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses hit labels: Show takes the first free one, or makes a new one under container.
/// </summary>
public class FloatingTextPool : Singleton<FloatingTextPool>
{
    public FloatingText prefab;
    public RectTransform container;

    private List<GameObject> pool = new List<GameObject>();

    public void Show(Vector3 pos, string text, TypeShot typeShot)
    {
        FloatingText floatingText;
        if (pool.Count > 0)
        {
            GameObject go = pool[0];
            pool.RemoveAt(0);
            go.SetActive(true);
            floatingText = go.GetComponent<FloatingText>();
        }
        else
        {
            floatingText = Instantiate(prefab, container);
        }
        floatingText.Show(pos, text, typeShot);
    }

    public void PlaceInEndPool(GameObject go)
    {
        go.SetActive(false);
        pool.Add(go);
    }
}
