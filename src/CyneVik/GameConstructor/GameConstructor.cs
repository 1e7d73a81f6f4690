using UnityEngine;

namespace CyneVik.GameConstructor
{
    /// <summary>
    /// Game-wide settings: social links, music, and per level scene the hands and target prefabs.
    /// </summary>
    public class GameConstructor : SingletonPrefab<GameConstructor>
    {
        public string facebookUrl, vkUrl, twitterUrl;
        public AudioClip[] musicGame;
        public int changeSceneEach;
        public ObjectCollection[] playerHands, stayingTarget, canMovingTarget;
    }

    /// <summary>
    /// Objects of one level scene; LevelManager reads entry 1.
    /// </summary>
    [System.Serializable]
    public class ObjectCollection
    {
        public UnityEngine.Object[] collection;
    }
}
