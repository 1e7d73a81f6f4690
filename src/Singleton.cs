/*
 * Instance finds an active object of type T on first use and caches it, returning null if none
 * exists.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected Singleton()
    {
    }

    static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }

    }
}
