/*
 * Contract for awaitable fade-out and fade-in operations on a CanvasGroup.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
public interface IFadeEffect
{
    public UniTask FadeOut(CanvasGroup image);
    public UniTask FadeIn(CanvasGroup image);
}
