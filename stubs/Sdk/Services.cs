// Stand-ins for the outside services the game calls: the DOTween path component (moves its object
// along its waypoints, back and forth, while enabled), the ad networks (AdManager: logs each ad; a
// rewarded video is ready and watched to its end unless a test sets it otherwise) and the offer
// tracker (logs each event).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        public List<Vector3> wps = new List<Vector3>();
        public float duration = 4f;
        float elapsed;

        void Update()
        {
            if (wps.Count < 2) return;
            elapsed += Time.deltaTime;
            float t = elapsed / duration % 2f;
            t = (t > 1f ? 2f - t : t) * (wps.Count - 1);
            int i = Mathf.Min((int)t, wps.Count - 2);
            transform.position = Vector3.Lerp(wps[i], wps[i + 1], t - i);
        }
    }
}

namespace CyneVik.Ads
{
    public class AdManager
    {
        public static AdManager Instance { get; } = new AdManager();

        /// <summary>Whether a rewarded video is loaded, and whether the player watches it to its end.</summary>
        public bool rewardedReady = true, rewardedWatched = true;

        public void ShowFull() => Debug.Log("Ad: interstitial shown");

        public void ShowFull(Action onClose, Action onFail)
        {
            ShowFull();
            onClose?.Invoke();
        }

        public bool IsReadyAnyNetwork() => rewardedReady;

        public void ShowRewarded(Action onRewarded, Action onFail)
        {
            Debug.Log("Ad: rewarded video " + (rewardedReady && rewardedWatched ? "watched" : "not watched"));
            if (rewardedReady && rewardedWatched) onRewarded?.Invoke();
            else onFail?.Invoke();
        }

        public void ShowBeforeExit()
        {
            Debug.Log("Ad: exit ad shown");
            Application.Quit();
        }
    }
}

public static class Click4OfferEventTracker
{
    public static void SendEvent(string eventName) => Debug.Log("Click4Offer event: " + eventName);
}
