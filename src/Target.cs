/*
 * Hit does nothing once the target is down or while invulnarable. Otherwise it turns the hit
 * point's distance from the zone's best point, as a fraction of boundingSphereRadius, into a score
 * through the zone's curve, shows and sounds it, reports it to the Gamefield, then stops any path
 * tween and lays the target flat. Update moves it only when SetAdditionalBehavior has given a
 * FallingTime, and isDown stops that fall too.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Scores a hit by its distance from the bullseye and lies down; a falling target drops after its
/// FallingTime and ends the game if it reaches the ground standing.
/// </summary>
public class Target : MonoBehaviour
{
    public TargetZone targetZone;
    public float fallSpeed = 3f;

    public bool invulnarable, countUpLevel, isDown;

    private DOTweenPath path;
    private FallingTime falling;
    private float fallTimer;
    private bool grounded;

    public void SetAdditionalBehavior(DOTweenPath path, FallingTime falling)
    {
        this.path = path;
        this.falling = falling;
    }

    public void SetInvulnarable(bool invulnarable, bool countUpLevel)
    {
        this.invulnarable = invulnarable;
        this.countUpLevel = countUpLevel;
    }

    public void Hit(Vector3 point)
    {
        if (invulnarable || isDown)
        {
            return;
        }

        float distance = Vector3.Distance(point, targetZone.bestTargetTransform.position);
        // Example: maxScore 100, radius 1 and distance 0.25 give curve input 0.25; a curve value
        // of 0.6 there gives 60, which is Medium (50 to 79), while 80 and up is High and below 50
        // is Normal.
        int score = Mathf.RoundToInt(targetZone.bestTargetPointsCurve.Evaluate(Mathf.Clamp01(distance / targetZone.boundingSphereRadius)) * targetZone.maxScore);
        TypeShot typeShot = score >= targetZone.maxScore * 0.8f ? TypeShot.High
            : score >= targetZone.maxScore * 0.5f ? TypeShot.Medium : TypeShot.Normal;

        FloatingTextPool.Instance.Show(point, score.ToString(), typeShot);
        SingletonPrefab<SoundManager>.Instance.PlayTargetHitSound();
        Singleton<Gamefield>.Instance.TargetHit(this, score);

        isDown = true;
        if (path)
        {
            path.enabled = false;
        }
        transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
    }

    void Update()
    {
        if (falling && !isDown && !grounded)
        {
            fallTimer += Time.deltaTime;
            if (fallTimer >= falling.time)
            {
                transform.position -= Vector3.up * (fallSpeed * Time.deltaTime);
                if (transform.position.y <= GameSettings.GROUND_Y)
                {
                    grounded = true;
                    GetComponentInParent<TargetLevel>().ExecGameOver();
                }
            }
        }
    }
}
