/*
 * Loops a sprite sequence on a SpriteRenderer for the current expression state. Start builds a
 * lookup of the configured sprite arrays keyed by each array's first sprite name. React sets the
 * state, looks up the array named after the state with a _0001 suffix, and starts a cancellable
 * loop that shows a new frame every 100 ms. React and AnimationCancel both stop the running loop
 * by cancelling the shared CancellationTokenSource and replacing it with a new one.
 */
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class ZakoGirlAnimationController : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer image;

    [SerializeField]
    private SpriteClass[] spriteArrays;
    /// <summary>
    /// The arrays are filled in Start, so React must not run before Start.
    /// </summary>
    private Dictionary<string, Sprite[]> spriteDictionary;

    private Vector3 originalPosition;
    private Sprite[]     nowSprites;

    private State state = State.Default;

    private ReactionType reaction = ReactionType.Open;
    private bool isReacting = false;

    private CancellationTokenSource cts;

    [SerializeField] private float shakeDuration = 0.5f;
    [SerializeField] private float shakeAmplitude = 10f;
    [SerializeField] private float shakeFrequency = 5f;

    [System.Serializable]
    public class SpriteClass
    {
        public Sprite[] sprites;
    }

    public enum State
    {
        Default,
        Tongue,
        Scared,
        Happy,
        Aori_Small,
        Aori_Midium,
        Aori_Big,
        Surprised,
        Sumaho,
        Akire,
        Controller_Default,
        Controller_Akire,
        Controller_Happy,
        Controller_Surprised,
        Controller_Aori_Small,
        Controller_Aori_Midium,
        Controller_Aori_Big
    }

    public enum ReactionType
    {
        Open,
        Close
    }

    private void Start()
    {
        spriteDictionary = new Dictionary<string, Sprite[]>();

        foreach(var spriteArray in spriteArrays)
        {
            Sprite[] array = new Sprite[spriteArray.sprites.Length];
            for (int i = 0; i < spriteArray.sprites.Length; i++)
            {
                array[i] = spriteArray.sprites[i];
            }

            // Each SpriteClass needs at least one sprite, and when two arrays start with sprites
            // of the same name, only the later array is kept.
            spriteDictionary[spriteArray.sprites[0].name] = array;
        }

        originalPosition = this.gameObject.transform.localPosition;

        cts = new CancellationTokenSource();
    }

    private void OnDestroy()
    {
        AnimationCancel();
    }


    private void SetState(State state)
    {
        this.state = state;
    }



    public void React(State state)
    {
        isReacting = true;
        // キャンセルトークンを作り直す
        cts?.Cancel();
        cts?.Dispose();
        cts = new CancellationTokenSource();
        SetState(state);

        SetImage();

        // If the first lookup fails, nowSprites stays null and no loop starts; after an earlier
        // success, a failed lookup keeps the previous sprites playing under the new state.
        if (nowSprites == null)
        {
            Debug.LogError("スプライトが設定されていないため、アニメーションを実行できません。");
            isReacting = false;
            return;
        }

        Animation(cts.Token).Forget();

        isReacting = false;
    }


    private void SetImage()
    {
        // スプライトシート名 と スプライト名が一致していることが前提
        string spriteSheetKey = $"{state}_0001";
        if(spriteDictionary.TryGetValue(spriteSheetKey, out Sprite[] sprite))
        {
            nowSprites = sprite;
        }
        else
        {
            Debug.LogWarning($"指定されたスプライト名 '{spriteSheetKey}' は存在しません。");
        }
    }

    private async UniTask Animation(CancellationToken token)
    {
        // A 100 ms wait per frame gives 10 frames per second.
        int animationWaitDuration = 100;
        int flame = 0;
        while (!token.IsCancellationRequested)
        {
            flame++;
            // The index moves before drawing, so the first frame shown is index 1, or 0 for a
            // one-sprite array, and it wraps to 0 after the last frame.
            if (flame >= nowSprites.Length)
            {
                flame = 0;
            }

            image.sprite = nowSprites[flame];
            await UniTask.Delay(animationWaitDuration);
        }
    }

    public void AnimationCancel()
    {
        // This is also called from OnDestroy; the fresh source lets a later React cancel in turn.
        cts?.Cancel();
        cts?.Dispose();
        cts = new CancellationTokenSource();
    }
}
