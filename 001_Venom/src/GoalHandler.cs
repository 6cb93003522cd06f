/*
 * Runs a one-time goal sequence. The first non-kinematic player to enter the trigger has its
 * physics frozen and input blocked. It is seated on the cannon, the camera turns to focusPoint,
 * the Fire animation starts and readyGoal is raised. Fire later launches the player stored by the
 * trigger and raises onGoalAction when the launch ends.
 */
using System;
using System.Threading;
using Cinemachine;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using KanKikuchi.AudioManager;
using UnityEngine;

public class GoalHandler : MonoBehaviour
{
    [SerializeField]
    private CinemachineVirtualCamera mainCamera;
    [SerializeField]
    private Transform                focusPoint;
    [Header("プレイヤーの座席(このオブジェクトの子になる)")]
    [SerializeField]
    private Transform playerSeat;

    [Header("大砲のエフェクト")]
    [SerializeField]
    private ParticleSystem fireEffect;

    private Animator animator;

    public System.Action readyGoal;
    public System.Action onGoalAction;

    private PlayerManager player;
    private bool          hasPlayed;

    void Start()
    {
        animator = GetComponent<Animator>();
    }


    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.GetComponent<PlayerManager>() != null)
        {
            player = collider.gameObject.GetComponent<PlayerManager>();
            // This check comes before hasPlayed is set, so a kinematic player leaves the goal
            // still able to trigger on a later entry.
            if (player.isKinematic)
            {
                return;
            }

            if (hasPlayed)
            {
                return;
            }
            // hasPlayed is never reset, so the sequence runs at most once per instance.
            hasPlayed = true;

            GameManager.instance.SetAvailableSettingsPanel(false);
            player.EraseTargetLine();
            // Going kinematic with zeroed velocities stops physics from moving the player after it
            // is parented to the seat.
            player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            player.GetComponent<Rigidbody2D>().linearVelocity     = Vector2.zero;
            player.GetComponent<Rigidbody2D>().angularVelocity    = 0;
            player.ProhibitOperation();
            mainCamera.Follow = focusPoint;
            collider.transform.SetParent(playerSeat);
            // Zeroing the local pose after SetParent places the player exactly on playerSeat, so
            // it follows the animated cannon.
            collider.transform.localPosition = Vector3.zero;
            collider.transform.localRotation = Quaternion.identity;
            PlayCannonAnimation(destroyCancellationToken).Forget();
            readyGoal?.Invoke();
        }
    }

    private async UniTaskVoid PlayCannonAnimation(CancellationToken ct)
    {
        animator.SetTrigger("Fire");
        await UniTask.Delay(800);
        SEManager.Instance.Play("SE/Object/Clear",0.4f);
    }

    public void Fire(){
        fireEffect.Play();
        SEManager.Instance.Play("SE/Duck/cannon");
        // Before a goal trigger has stored player, Fire only plays the effect and sound.
        if(player != null){
            player.transform.DORotate(new Vector3(0,0,360),0.3f,RotateMode.FastBeyond360).SetLoops(3,LoopType.Incremental).SetEase(Ease.Linear);
            // Three 0.3 s spins take 0.9 s and run alongside a 1 s rise of 30 units. The 3 s
            // interval then puts onGoalAction about 4 s after Fire.
            DOTween.Sequence().Append(player.transform.DOMoveY(player.transform.position.y + 30,1f,false).SetEase(Ease.Linear)).AppendInterval(3).OnComplete(() =>{
                onGoalAction?.Invoke();
            });
        }
    }
}
