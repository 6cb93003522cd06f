/*
 * Runs the warp once, the first time an object with PlayerManager enters this trigger. It disables
 * the camera confiner and player control, then slows the player and plays the clear sound effect.
 * After 600 ms it starts a 5-second tween that scales the panel to 10x and sets EnterTransition on
 * the goal animator. After endingAnimWaitMs it stops the player and moves the player and camera to
 * the warp target. It then turns on the background toggle, raises onEnendingWarped and re-enables
 * the confiner 50 ms later.
 */
using UnityEngine;
using Cysharp.Threading.Tasks;
using System;
using DG.Tweening;
using Lean.Gui;
using Cinemachine;

public class EndingWarp : MonoBehaviour
{
    [SerializeField] Transform _warpTarget;
    [SerializeField] CinemachineConfiner confiner;
    [SerializeField] GameObject mainCamera;
    [SerializeField] Transform fadeTogePannel;
    [SerializeField] LeanToggle bgChangeToggle;
    [SerializeField] int endingAnimWaitMs = 3000;
    [SerializeField] Animator goalAnimator;

    public Action onEnendingWarped;
    bool hasWarped = false;

    void OnTriggerEnter2D(Collider2D collider)
    {
        var playerController = collider.gameObject.GetComponent<PlayerManager>();

        // colliderの相手がプレイヤでなければ終了
        if (playerController == null) return;

        //既にワープ済みなら終了
        if (hasWarped) return;
        // Never reset, so each instance warps the player only once.
        hasWarped = true;
        // The confiner stays off from the trigger until 50 ms after the camera has been moved.
        confiner.enabled = false;
        // 開始時処理
        playerController.ProhibitOperation();
        Warp(playerController.gameObject);

    }
    
    // 速度を落としたり、地味に重要
    void DoPlayerSetting(Rigidbody2D rb)
    {
        rb.gravityScale = 0f;
        // With gravity at 0, the body keeps drifting at this halved velocity until it is zeroed
        // after the animation wait.
        rb.linearVelocity = rb.linearVelocity * 0.5f;
    }

    // 移動演出トランジション
    // 演出を待ってから実際の瞬間移動
    private async void Warp(GameObject player)
    {
        GameManager.instance.SetAvailableSettingsPanel(false);
        
        DoPlayerSetting(player.GetComponent<Rigidbody2D>());
        KanKikuchi.AudioManager.SingletonMonoBehaviour<KanKikuchi.AudioManager.SEManager>.Instance.Play("SE/Object/Clear", 0.4f, 0f, 1f);
        await UniTask.Delay(600);
        // Not awaited: the 5-second scale tween runs alongside the rest of the warp.
        fadeTogePannel.DOScale(Vector2.one * 10f, 5f).ToUniTask().Forget();
        goalAnimator.SetBool("EnterTransition", true);
        await UniTask.Delay(endingAnimWaitMs);
        player.GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
        player.GetComponent<Rigidbody2D>().angularVelocity = 0.0f;
        player.transform.position = _warpTarget.position;
        // Puts the camera 100 units below the target in Y, using this warp object's Z rather than
        // the camera's.
        mainCamera.transform.position = new Vector3(_warpTarget.position.x, _warpTarget.position.y - 100, transform.position.z);
        bgChangeToggle.TurnOn();
        onEnendingWarped?.Invoke();

        await UniTask.Delay(50);
        confiner.enabled = true;
    }
}
