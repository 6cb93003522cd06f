/*
 * Runs a scripted carry sequence: a spawned UFO descends over the player, pulls the player into
 * its seat, flies along a waypoint rail until it reaches a destination, drops the player and then
 * rises and is destroyed. ScenarioManager starts it through InitializeScenario, which opens the
 * cheat panel and plays a button line, or runs the sequence at once if it has already run. The
 * player transform must be set through OnCheatSignalReceivedfromPlayer before the sequence starts.
 * Input callbacks confirm or cancel only while the panel is shown, and isCheatMode is the flag
 * WaitSenarioFinished polls to know the scenario is over.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.InputSystem;
using DG.Tweening;
using KanKikuchi.AudioManager;
using System.Collections.Generic;
using UnityEngine.Events;

public class CheatModeManager : MonoBehaviour, IScenarioType
{
    private ScenarioManager scenarioManager;
    public System.Action onStartCheatMode;
    public System.Action onEndCheatMode;
    public ScenarioManager ScenarioManager {
        get { return scenarioManager; } 
        set { scenarioManager = value; }
    }

    /// <summary>
    /// Set in InitializeCheatMode and cleared by a quit, by DropPlayer or at the end of
    /// CheatModeManage.
    /// </summary>
    private bool isCheatMode;
    public bool IsCheatMode
    {
        get
        {
            return isCheatMode;
        }
    }
    public bool HasCheated{
        get
        {
            return hasCheated;
        }
        set
        {
            hasCheated = value;
        }
    }

    [SerializeField] private CheatSerifManager cheatSerifManager;
    [SerializeField] private LightDarkener lightDarkener;
    [Header("演出関連")]
    [SerializeField] private int startCheatModeWaitTimeMs = 1000;
    [SerializeField] private int beforeDropWaitTimeMs = 1000;
    [SerializeField] private int hasDropedWaitTimeMs = 2000;
    [Header("UFO関連")]
    [SerializeField] private GameObject ufo;
    /// <summary>
    /// These four are taken from the spawned UFO instance in UFOShow and stay null until it first
    /// runs.
    /// </summary>
    private UFOLightController ufoLightController;
    private GameObject nowUfo;
    private Transform ufoSeat;
    private UFOCollider ufoCollider;    
    [SerializeField] private float ufoDefaultHeight = 100f;
    /// <summary>
    /// The UFO spawns ufoDefaultHeight above the player and descends to ufoCatchHeight above it;
    /// with 100 and 10 it moves down by 90.
    /// </summary>
    [SerializeField] private float ufoCatchHeight = 10f;
    /// <summary>
    /// A rail waypoint only counts as a start point if it is higher than the player's y plus this
    /// buffer.
    /// </summary>
    [SerializeField] private float playerDistanceBuffer = 10f;
    [SerializeField] private float CatchDuration = 4f;
    [Header("UFOのレール")]
    [SerializeField] private DOTweenPath UFORail;
    /// <summary>
    /// In the DOPath branch these are speeds in units per second because of SetSpeedBased; the
    /// short-path DOMove branch passes the same value as a duration in seconds.
    /// </summary>
    [SerializeField] private float normalShipSpeed = 10f;
    [SerializeField] private float fastShipSpeed = 30f;
    [SerializeField] private DestinationUFO[] destinationUFOs;
    private float currentShipSpeed = 10f; // 現在の速度
    [SerializeField] private float returnDuration = 1f;
    [Header("チートモードのUI")]
    [SerializeField] private CheatPanelAnimator cheatModeUI;
    [SerializeField] private Lean.Gui.LeanButton CheatStartButton;
    /// <summary>
    /// Set once the first button line has played; later entries play the second button line
    /// immediately.
    /// </summary>
    private bool hasHeardDiscription = false;
    private bool hasCheated = false; // チートモードが実行されたかどうか
    private Transform player;
    /// <summary>
    /// Mirrors whether the panel is faded in; ShowCheatModeUI flips it, and input callbacks do
    /// nothing while it is false.
    /// </summary>
    private bool isCheatUI = false;
    /// <summary>
    /// Player position captured when the UFO appears; GetCloseAndHighPointIndex measures rail
    /// waypoints against it.
    /// </summary>
    private Vector3 playerPos;

    public System.Action<bool> onPlayerSettings = null;
    /// <summary>
    /// Returns the current number and the farthest unlocked number, read as Item1 and Item2 in
    /// DecideShipSpeed.
    /// </summary>
    public System.Func<(int,int)> getNum = null;


    public async UniTask WaitSenarioFinished()
    {
        // Checks the flag every frame.
        await UniTask.WaitUntil(() => !isCheatMode);

    }

    public void InitializeScenario(ScenarioManager _scenarioManager)
    {
        scenarioManager = _scenarioManager;
        // Subscribes before InitializeCheatMode so finished-line events from its first serif
        // already reach FinalizeSerif.
        scenarioManager.OnSerifFinished += FinalizeSerif;
        InitializeCheatMode();
    }

    public void DeinitializeScenario()
    {
        // Each InitializeCheatMode call adds SpawnSerif once, and this removes one of those
        // subscriptions.
        cheatSerifManager.OnSpawnSerif -= SpawnSerif;
        scenarioManager.OnSerifFinished -= FinalizeSerif;
        scenarioManager = null;
    }

    public void CancelSerif()
    {
        if (scenarioManager != null)
        {
            scenarioManager.CanselSerif();
        }
    }

    /// <summary>
    /// Async void, so callers return before the delay and first line, and any exception is not
    /// passed back to them.
    /// </summary>
    public async void InitializeCheatMode()
    {
        cheatSerifManager.OnSpawnSerif += SpawnSerif;
        onPlayerSettings?.Invoke(true); // プレイヤーを操作不能にする
        GameManager.instance.SetAvailableSettingsPanel(false);
        isCheatMode = true;
        // After a completed run, the panel and explanation lines are skipped and the UFO sequence
        // starts directly.
        if(hasCheated)
        {
            CheatModeManage();
            return;
        }
    
 
        ShowCheatModeUI();

        if(hasHeardDiscription)
        {
            cheatSerifManager.SpawnSecondButtonSerif().Forget();
            return;
        }

        await UniTask.Delay(startCheatModeWaitTimeMs);
        cheatSerifManager.SpawnFirstButtonSerif().Forget();

        hasHeardDiscription = true;
    }

    public void OnCheatSignalReceivedfromPlayer(Transform playerTransform)
    {
        // Ignored while the cheat mode is active, so the player reference is only replaced between
        // runs.
        if(isCheatMode)return;

        onStartCheatMode?.Invoke(); // チートモード開始時にイベントを呼び出す

        player = playerTransform;
    }

    private void ShowCheatModeUI()
    {
        if(!isCheatUI)
        {
            Debug.Log("ShowCheatModeUI");
            // Fire-and-forget, so the flag flips at once while the fade is still playing.
            cheatModeUI.FadeInAsync().Forget();
            isCheatUI = true;
        }
        else
        {
            cheatModeUI.FadeOutAsync().Forget();
            isCheatUI = false;
        }
    }

    public void InputEnterCheat(InputAction.CallbackContext context)
    {
        // The performed phase only, so one press starts the sequence once rather than also on
        // start and cancel.
        if (context.performed && isCheatUI)
        {
            CheatModeManage();
        }
    }

    public async void InputQuitCheat(InputAction.CallbackContext context)
    {
        if (context.performed && isCheatUI)
        {
            cheatSerifManager.IsFirstButtonSerifActive = false;
            CancelSerif();
            ShowCheatModeUI();
            onPlayerSettings?.Invoke(false); // プレイヤーの操作性を復元

            GameManager.instance.SetAvailableSettingsPanel(true);

            CancelSerif();
            // isCheatMode is cleared only after the cancel line ends, so WaitSenarioFinished also
            // waits for that line.
            await cheatSerifManager.SpawnCancelSerif();
            isCheatMode = false;
        }


    }

    private void SpawnSerif(int flagNum, int serifNum)
    {
        if(scenarioManager == null) return;
        // The two numbers form the label sent to the scenario; lines requested with no scenario
        // attached are dropped.
        scenarioManager.SendLabelNum((flagNum, serifNum));
    }

    public void FinalizeSerif()
    {
        // Lets the serif manager know the scenario manager reported the current line as finished.
        cheatSerifManager.IsFinishSerif = true;
    }

    /// <summary>
    /// チートモードの実行処理
    /// </summary>
    public async void CheatModeManage()
    {
        Debug.Log("チートモード開始");
        cheatSerifManager.IsFirstButtonSerifActive = false;
        CancelSerif();
        if(isCheatUI)
        {
            ShowCheatModeUI();
        }
        onPlayerSettings?.Invoke(true); // プレイヤーを操作不能にする
        // Must run before UFOTween, which reads currentShipSpeed.
        DecideShipSpeed(); // UFOの速度を決定する
        await UFOShow();
        SEManager.Instance.Play("SE/UFO/UFO_Catch");
        // Finishes when both the catch tween and the pickup line are done.
        await UniTask.WhenAll(

            PlayerCatch(),
            cheatSerifManager.SpawnPickUpSerif()
        );
        // The last argument loops the movement sound until it is stopped after arrival.
        SEManager.Instance.Play("SE/UFO/UFO_Move", 1f, 0f, 1f, true);

        await UniTask.WhenAll(

            UFOMove(),
            cheatSerifManager.StartCarrySerifSpawn()
        );
        SEManager.Instance.Stop("SE/UFO/UFO_Move");
        SEManager.Instance.Play("SE/UFO/UFO_Release");
        
        await UniTask.Delay(beforeDropWaitTimeMs);
        DropPlayer();
        // The release line and the UFO's return are not awaited, so the flags below are set while
        // both are still playing.
        cheatSerifManager.ReleaseSerifSpawn().Forget();
        await UniTask.Delay(hasDropedWaitTimeMs);
        UFOReturn();

        // DropPlayer has already cleared isCheatMode, so WaitSenarioFinished callers resume at the
        // drop, before hasCheated is set and onEndCheatMode fires.
        isCheatMode = false;
        hasCheated = true;
        GameManager.instance.SetAvailableSettingsPanel(true);
        onEndCheatMode?.Invoke(); // チートモード終了時にイベントを呼び出す
    }


    private async UniTask UFOShow()
    {

        playerPos = player.position;
        Vector3 ufoPos = player.transform.position;
        ufoPos.y += ufoDefaultHeight;

        nowUfo = Instantiate(ufo, ufoPos, Quaternion.identity);
        ufoLightController = nowUfo.GetComponent<UFOLightController>();
        // The UFO prefab needs a child named PlayerSeat, otherwise Find returns null and this line
        // throws.
        ufoSeat = nowUfo.transform.Find("PlayerSeat").gameObject.transform;
        ufoCollider = nowUfo.GetComponent<UFOCollider>();

        lightDarkener.SetDark(true);
        lightDarkener.IsInDarkCheatMode = true;

        ufoLightController.SetWhiteLightActive(true);

        int closeAndHighPointIndex = GetCloseAndHighPointIndex(UFORail.wps);


        // Assigning to a Vector2 drops z, so the descent target has z 0.
        Vector2 ufoCatchPos = ufoPos;
        ufoCatchPos.y -= (ufoDefaultHeight - ufoCatchHeight);

        await nowUfo.transform.DOMove(ufoCatchPos, 1f);
        
    }

    private async UniTask PlayerCatch()
    {
        ufoLightController.SetYellowLightActive(true);

        // Parenting first makes the local-move target of zero the seat's own position.
        player.SetParent(ufoSeat);
        await player.DOLocalMove(Vector2.zero, CatchDuration); // プレイヤーをUFOに吸い上げる

        ufoLightController.SetYellowLightActive(false);

    }

    private async UniTask UFOMove()
    {
        // Started without awaiting; arrival is signalled either by the destination trigger or by
        // the tween finishing.
        UFOTween(UFORail.wps);
        await UniTask.WaitUntil(() => ufoCollider.IsUFOReachedDestination); // UFOが目的地に到達するまで待機
        // Stops the rail tween if a destination trigger was hit before the path ended.
        nowUfo.transform.DOKill();
        cheatSerifManager.StopCarrySerifSpawn();
    }

    private async void UFOTween(List<Vector3> path)
    {
        // The path starts at the waypoint after the nearest high one; with 6 waypoints and index 2
        // chosen, it uses waypoints 3 to 5. If no waypoint qualifies, index 0 is used, so it
        // starts at 1.
        int startConnerIndex = GetCloseAndHighPointIndex(path) + 1;

        Vector3[] tweenPath = new Vector3[path.Count - startConnerIndex];
        for(int i = startConnerIndex; i < path.Count; i++)
        {
            tweenPath[i - startConnerIndex] = path[i];

        }
        PathType pathType = PathType.CatmullRom;
        // Catmull-Rom is used only with four or more points; 2 or 3 points give a straight-segment
        // path.
        if(tweenPath.Length < 4)
        {
            pathType = PathType.Linear;
        }
        // With 0 or 1 remaining points, for example when the last waypoint was the nearest, the
        // UFO moves straight to the final waypoint.
        if(tweenPath.Length < 2)
        {
            await nowUfo.transform.DOMove(path[path.Count - 1], currentShipSpeed );
            ufoCollider.IsUFOReachedDestination = true;
            return;
        }

        // UFOの移動を開始
        await nowUfo.transform.DOPath(tweenPath, currentShipSpeed, pathType, pathMode:PathMode.Full3D).SetSpeedBased().SetEase(Ease.Linear);
        ufoCollider.IsUFOReachedDestination = true; // UFOが目的地に到達したことを通知
    }



    private void DropPlayer()
    {
        // The darkness stays on if the player is dropped inside a dark area.
        if (!lightDarkener.IsInDarkArea)
        {
            lightDarkener.SetDark(false);
            lightDarkener.IsInDarkCheatMode = false;
        }

        // Unparenting keeps the player's world position, so they fall from where the UFO is.
        player.SetParent(null);
        onPlayerSettings?.Invoke(false); // プレイヤーの操作性を復元
        isCheatMode = false; // チートモードフラグをオフにする

    }

    private void UFOReturn()
    {
        Vector3 ufoPos = nowUfo.transform.position;
        ufoPos.y += ufoDefaultHeight;

        // Rises by the spawn height, then destroys the instance once the tween finishes.
        nowUfo.transform.DOMove(ufoPos, returnDuration)
            .OnComplete(() => Destroy(nowUfo));
    }

    private void LabelShow()
    {
    }
    private int  GetCloseAndHighPointIndex(List<Vector3> path)
    {
        float closestDistance = float.MaxValue;
        int closestIndex = 0;
        // Picks the waypoint nearest to playerPos in 3D among those above it; with the player at y
        // 0 and buffer 10, a waypoint at y 8 is skipped and one at y 12 can be chosen.
        for (int i = 0; i < path.Count; i++)
        {
            float dist = Vector3.Distance(playerPos, path[i]);
            if (dist < closestDistance && playerPos.y + playerDistanceBuffer < path[i].y)
            {
                closestDistance = dist;
                closestIndex = i;
            }
        }
        return  closestIndex;
    }
    /// <summary>
    /// どちらの船のスピードにするか決定する
    /// </summary>
    private void DecideShipSpeed()
    {
        // Without a number source the normal speed is used.
        if(getNum == null)
        {
            currentShipSpeed = normalShipSpeed;
            return;
        }
        int currentMageNum = getNum().Item1;
        int farthestUnlockedPageNum = getNum().Item2;


        // 現在の現在地より大きい数を持つ船を探す、いないなら一番

        int destinationUFONum = 1000; // 最大値を初期値に設定

        // Finds the smallest destination number above the current number; with current 3 and
        // destinations 2, 5 and 8 it picks 5. Only values below the 1000 starting value can be
        // picked.
        foreach (var ufo in destinationUFOs)
        {
            if (ufo.DestinationMaxNum > currentMageNum && destinationUFONum > ufo.DestinationMaxNum)
            {
                destinationUFONum = ufo.DestinationMaxNum; // 現在の目的地がより近い場合は更新

            }
        }

        if(destinationUFONum == 1000) // 船が見つからなかった場合
        {
            currentShipSpeed = normalShipSpeed; // デフォルトの速度
            Debug.Log("No next destination found");
            return;
        }

        // Fast only when that destination is already unlocked: with 5 chosen, a farthest number of
        // 6 gives fast speed and 4 gives normal speed.
        if(destinationUFONum <= farthestUnlockedPageNum)
        {
            currentShipSpeed = fastShipSpeed; // 早い船の速度
            Debug.Log("Fast ship speed selected");
            return;
        }
        else
        {
            currentShipSpeed = normalShipSpeed; // 通常の船の速度
            Debug.Log("Normal ship speed selected");
            return;
        }

    }
}
