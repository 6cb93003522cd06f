/*
 * Tunes the Cinemachine transposer's follow damping from the player's speed each frame. Below a
 * threshold speed it uses the base damping, and it lerps toward a minimum as speed nears a
 * maximum. SetPlayer must be called before Update does anything. trumpolineControlDamping pauses
 * this tuning for a time based on jump power. The camera-jump method and CameraStop turn the
 * CinemachineBrain off.
 */
using System;
using Cinemachine;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class ChangeCamera : MonoBehaviour
{
    //x軸カメラの基礎ダンピング
    private float baseDampingX = 1f;
    //ダンピングを低くし始めるx速度
    private float velocityXChangeThreshold = 38f;
    //x軸カメラのダンピングが最小になるときのx速度
    private float velocityXMaxThreshold = 75f;

    //y軸カメラの基礎ダンピング
    private float baseDampingY = 1f;
    //ダンピングを低くし始めるy速度
    private float velocityYChangeThreshold = 30f;
    //y軸カメラのダンピングが最小になるときのy速度
    private float velocityYMaxThreshold = 85f;

    [SerializeField]
    private CinemachineVirtualCamera virtualCamera;
    /// <summary>
    /// Source of the player's x and y velocity; null until SetPlayer.
    /// </summary>
    private IReadOnlyPlayerManager playerManager;
    private CinemachineTransposer transposer;

    /// <summary>
    /// Lerp end points used at or above the max threshold speeds.
    /// </summary>
    private float minDampingX;
    private float minDampingY;

    /// <summary>
    /// True while a trampoline jump holds damping at base, so Update does not overwrite it.
    /// </summary>
    private bool nowControledByTP = false;

    void Awake()
    {
        transposer = virtualCamera.GetCinemachineComponent<CinemachineTransposer>();

    }

    /// <summary>
    /// ダンピング計算に使うプレイヤーを設定する
    /// </summary>
    public void SetPlayer(IReadOnlyPlayerManager _playerManager)
    {
        playerManager = _playerManager;
    }

    // Update is called once per frame
    void Update()
    {
        // Skips all damping work until a player is set or while trampoline control is active.
        if (playerManager == null || nowControledByTP)
        {
            return;
        }
        // For example, |vx| = 56.5 gives (56.5 − 38) / (75 − 38) = 0.5, so x damping sits halfway
        // between base and minimum.
        ChangeDampingX();
        // For example, |vy| = 57.5 gives (57.5 − 30) / (85 − 30) = 0.5; speeds of 85 or more clamp
        // to the minimum.
        ChangeDampingY();
    }

    public async UniTaskVoid ChangeCameraPositonToPlayer(Vector2 position)
    {
        var fadeInOutManage = ServiceLocater.Get<IFadeInOutManage>();
        CinemachineBrain c = this.GetComponent<CinemachineBrain>();  // CinemachineBrain コンポーネントを取得する
        // With the brain off, the manual position below is not overridden by the virtual camera.
        c.enabled = false;                                         // CinemachineBrain を無効にする
        // Places the camera 100 units below the target, keeping its z.
        this.transform.position = new Vector3(position.x, position.y - 100, this.transform.position.z);
        await UniTask.Delay(System.TimeSpan.FromSeconds(1));
        fadeInOutManage.StartFadeIn();
        // Re-enabling the brain lets the virtual camera take over again after the fade starts.
        c.enabled = true;
    }

    /// <summary>
    /// x軸カメラダンピング管理
    /// </summary>
    private void ChangeDampingX()
    {
        //プレイヤーのx速度の絶対値が基礎x-ダンピングを低くし始めるx速度より小さいなら
        if (Mathf.Abs(playerManager.PlayerRbVelocityX()) < velocityXChangeThreshold)
        {
            //x軸のダンピングを基礎ダンピングに設定
            transposer.m_XDamping = baseDampingX;
            // Any speed under the threshold resets to base, so damping never keeps a stale lower
            // value.
            return;
        }

        //プレイヤーのx速度をもとに、x軸ダンピングの最適値を計算
        //（プレイヤーのx速度－基礎x-ダンピングを低くし始めるx速度/（x-ダンピングが最小になるときのx速度－基礎x-ダンピングを低くし始めるx速度）
        float nowLerpNumX = (Mathf.Abs(playerManager.PlayerRbVelocityX()) - velocityXChangeThreshold) / (velocityXMaxThreshold - velocityXChangeThreshold);
        //X軸のダンピングを、基礎x軸ダンピングと最小ダンピングの間にlerp
        transposer.m_XDamping = Mathf.Lerp(baseDampingX, minDampingX, Mathf.Clamp01(nowLerpNumX));
    }

    /// <summary>
    /// Y軸カメラダンピング管理
    /// </summary>
    private void ChangeDampingY()
    {
        //プレイヤーのy速度の絶対値が基礎y-ダンピングを低くし始めるy速度より小さいなら
        if (Mathf.Abs(playerManager.PlayerRbVelocityY()) < velocityYChangeThreshold)
        {
            //y軸のダンピングを基礎ダンピングに設定
            transposer.m_YDamping = baseDampingY;
            return;
        }

        //プレイヤーのy速度をもとに、y軸ダンピングの最適値を計算
        //（プレイヤーのy速度－基礎y-ダンピングを低くし始めるy速度/（y-ダンピングが最小になるときのy速度－基礎y-ダンピングを低くし始めるy速度）
        float nowLerpNumY = (Mathf.Abs(playerManager.PlayerRbVelocityY()) - velocityYChangeThreshold) / (velocityYMaxThreshold - velocityYChangeThreshold);
        //y軸のダンピングを、基礎y軸ダンピングと最小ダンピングの間にlerp
        transposer.m_YDamping = Mathf.Lerp(baseDampingY, minDampingY, Mathf.Clamp01(nowLerpNumY));
    }

    public async UniTask trumpolineControlDamping(float jumpPower)
    {
        // A larger jump gives a shorter hold: jumpPower 32 gives 2 s. jumpPower must be positive,
        // because zero gives an infinite float that TimeSpan.FromSeconds rejects.
        float controledTime = 64 / jumpPower;
        nowControledByTP = true;
        // Damping is reset to base before the hold so the launch is followed at base damping.
        transposer.m_XDamping = baseDampingX;
        transposer.m_YDamping = baseDampingY;
        await UniTask.Delay(TimeSpan.FromSeconds(controledTime));
        nowControledByTP = false;
    }

    public void CameraStop()
    {
        // Freezes the camera where it is; the brain is turned back on only by
        // ChangeCameraPositonToPlayer.
        GetComponent<CinemachineBrain>().enabled = false;
    }
}
