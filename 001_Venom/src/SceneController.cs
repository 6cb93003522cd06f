/*
 * Loads scenes from a single object that lasts across scene loads. One path plays the transition
 * effect while it loads the target directly. The other goes through the "Loading" scene and waits
 * for OnStillComplete before it shows the target. Both paths share isLoadingScene, so a request
 * made while one is running is dropped. Both also close settings through GameManager first and
 * hold back the target scene's activation until its load progress reaches 0.9. The public start
 * methods return at once and run the async work with Forget.
 */
using Cysharp.Threading.Tasks;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Venom.Stages;
using Venom.Transitions;

/// <summary>
/// シーン遷移を管理する
/// </summary>
public class SceneController : MonoBehaviour, ISceneTransitionManager {
    /// <summary>
    /// Set by the first instance's Awake. Any later copy destroys itself, so this keeps pointing at
    /// the first one.
    /// </summary>
    public static ISceneTransitionManager Instance { get; private set; }

    bool isLoadingScene = false;

    /// <summary>
    /// Cleared at the start of each loading-screen transition and set only by OnStillComplete. The
    /// target scene stays hidden until that call comes.
    /// </summary>
    bool isStillComplete = false;
    public bool IsStillComplete { get { return isStillComplete; } }

    [SerializeField]
    TransitionType transitionType;
    /// <summary>
    /// StartSceneTransition overwrites this each time it is called, even when the load request
    /// behind it is then dropped.
    /// </summary>
    public TransitionType TransitionType { get { return transitionType; } }

    /// <summary>
    /// シーンループバック時のカウント
    /// </summary>
    int[] loopBackCount;

    [SerializeField]
    GameObject sceneTransitionEffectPrefab;

    void Awake() {
        // シングルトンの設定
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else {
            Destroy(gameObject);
        }
    }

    #region SceneName

    public void StartLoadScene(StageName targetSceneName) {
        // The enum value's name is used as the scene name, so it must match a scene in the build.
        LoadScene(targetSceneName.ToString()).Forget();
    }

    public void StartLoadScene(SceneName targetSceneName) {
        LoadScene(targetSceneName.ToString()).Forget();
    }

    /// <param name="targetSceneName">次のシーンの名前</param>
    async UniTask LoadScene(string targetSceneName) {
        // ロード中に新たなシーン呼び出しができないようにする安全柵
        if (isLoadingScene) {
            return;
        }

        isLoadingScene = true;

        // まだ閉じてなかったら閉じとく
        await GameManager.instance.CloseSettingsToTransition();
        // シーンの非同期読み込み開始
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(targetSceneName);
        // シーンの自動アクティベートを無効にする
        asyncLoad.allowSceneActivation = false;

        /// 遷移演出の開始
        float time = Instantiate(sceneTransitionEffectPrefab).GetComponent<SceneTransitionAnimator>().PlayEffect();
        // PlayEffect returns half the tween's length. With the default values, the panel that goes
        // from -1100 to 1100 with symmetric easing sits at Y 0 at this point, covering the screen
        // while the scene switches.
        await UniTask.Delay(TimeSpan.FromSeconds(time));

        //ロードが完了するまで待つ
        while (asyncLoad.progress < 0.9f) {
            //1フレーム待って再度ループ
            await UniTask.Yield();
        }

        asyncLoad.allowSceneActivation = true;

        isLoadingScene = false;
    }

    /// <summary>
    /// 遷移演出あり用のシーンの読み込みかける用
    /// </summary>
    /// <param name="targetSceneName">次のシーンの名前</param>
    /// <param name="_transitionType">遷移エフェクトのタイプ</param>
    public void StartSceneTransition(StageName targetSceneName, TransitionType _transitionType) {
        transitionType = _transitionType;
        LoadSceneWithLoadingScreen(targetSceneName.ToString()).Forget();
    }
    /// <summary>
    /// Gets its result the same way as the StageName overload. The enum value's name becomes the
    /// scene name.
    /// </summary>
    public void StartSceneTransition(SceneName targetSceneName, TransitionType _transitionType) {
        transitionType = _transitionType;
        LoadSceneWithLoadingScreen(targetSceneName.ToString()).Forget();
    }

    /// <param name="targetSceneName">次のシーンの名前</param>
    async UniTask LoadSceneWithLoadingScreen(string targetSceneName) {
        // ロード中に新たなシーン呼び出しができないようにする安全柵
        if (isLoadingScene) {
            return;
        }

        isLoadingScene = true;

        // まだ閉じてなかったら閉じとく
        await GameManager.instance.CloseSettingsToTransition();

        isStillComplete = false;

        /// 遷移演出の開始
        float time = Instantiate(sceneTransitionEffectPrefab).GetComponent<SceneTransitionAnimator>().PlayEffect();
        await UniTask.Delay(TimeSpan.FromSeconds(time));

        // まずはLoading Sceneを強制的に読み込む
        await SceneManager.LoadSceneAsync("Loading");

        // 次のシーンを裏でロードする
        AsyncOperation asyncLoadNextScene = SceneManager.LoadSceneAsync(targetSceneName);
        if (asyncLoadNextScene == null) {
            Debug.LogError("Failed to load scene: " + targetSceneName + ". Check if it exists and is included in the Build Settings.");
            return;
        }

        // 次のシーンの自動アクティベートを無効にする
        asyncLoadNextScene.allowSceneActivation = false;

        //ロードが完了するまで待つ
        while (asyncLoadNextScene.progress < 0.9f) {
            //1フレーム待って再度ループ
            await UniTask.Yield();
        }

        // 遷移演出完了を待つ
        await UniTask.WaitUntil(() => isStillComplete);

        // 次のシーンをアクティベートする
        asyncLoadNextScene.allowSceneActivation = true;

        isLoadingScene = false;
    }

    /// <summary>
    /// Lets the loading-screen transition go on. A call made before that transition starts is lost,
    /// because the flag is cleared when each transition begins.
    /// </summary>
    public void OnStillComplete() {
        isStillComplete = true;
    }

    public Action OnReturnToTitle { get; set; }

    /// <summary>
    /// 強制的にタイトルへ戻す
    /// </summary>
    public void ReturnToTitle() {
        // The handlers run before the load is requested. They still run if a load is already under
        // way and this request is dropped.
        OnReturnToTitle?.Invoke();
        StartLoadScene(SceneName.Title);
    }

    #endregion
}
