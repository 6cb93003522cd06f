/*
 * A balloon trigger bursts when a non-kinematic Player passes through it faster than impactPower.
 * The burst plays a sound and particles, and raises watarRecover and onDecreaseMomentum. While
 * respawnFlag is set, the balloon comes back only after the player who burst it has moved more
 * than waitRespawnDistance away. HasBursted is the single switch that hides or shows it.
 */
using UnityEngine;
using Cysharp.Threading.Tasks;
using System;
using KanKikuchi.AudioManager;

public class BallonScript : MonoBehaviour
{
    Collider2D baloonCollider;
    [SerializeField] int impactPower = 1; 
    [SerializeField,Header("Respawn関連")] bool respawnFlag = true;
    [SerializeField] float waitRespawnDistance = 10f;
    [SerializeField] float respawnRate = 0.3f;
    /// <summary>
    /// Setting this toggles the renderer and collider together, so a burst balloon is invisible and
    /// cannot be hit again.
    /// </summary>
    public bool HasBursted
    {
        get { return hasBursted; }
        set
        {
            gameObject.GetComponent<Renderer>().enabled = !value;
            gameObject.GetComponent<Collider2D>().enabled = !value;
            hasBursted = value;
        }
    }
    Animator anim;
    bool hasBursted;

    public Action onDecreaseMomentum;
    public Action<float> watarRecover;
    private System.Threading.CancellationTokenSource _cts;
    [SerializeField]
    private ParticleSystem particle;

    void Start()
    {
        anim = GetComponent<Animator>();
        baloonCollider = GetComponent<Collider2D>();
        baloonCollider.isTrigger = true;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Both the Player tag and a non-kinematic PlayerManager are required.
        if (col.gameObject.tag == "Player" && !col.gameObject.GetComponent<PlayerManager>().isKinematic)
        {
            // Velocity magnitude, not a single axis, is compared, so fast diagonal movement also
            // counts.
            if (col.gameObject.GetComponent<Rigidbody2D>().linearVelocity.magnitude > impactPower)
            {
                SEManager.Instance.Play("SE/Object/baloon_break");
                Explosion(col.gameObject);
                watarRecover?.Invoke(respawnRate);
                onDecreaseMomentum?.Invoke();
            }
        }
    }

    async void Explosion(GameObject causer)
    {
        HasBursted = true;
        await ExplosionAnimator(true);
        if (respawnFlag)
        {
            Respawn(causer);
        }
    }

    async void Respawn(GameObject _causer)
    {
        await ExplosionAnimator(false);
        // Polled each frame; if the causer never gets farther than waitRespawnDistance, the
        // balloon stays hidden.
        await UniTask.WaitUntil(() => Vector3.Distance(transform.position, _causer.transform.position) > waitRespawnDistance);
        HasBursted = false;
        baloonCollider.isTrigger = true;
    }

    async UniTask ExplosionAnimator(bool isActive)
    {
        if (isActive)
        {
            particle.Play();
        }

        // With no Animator, each call waits 8 s, so respawn without an Animator takes at least 8
        // s. This branch sets the backing field directly, leaving the renderer and collider
        // unchanged.
        if (anim == null)
        {
            hasBursted = isActive;
            await UniTask.Delay(8000);
        }
    }
}
