/*
 * Fades a sprite, UI image or UI text back and forth forever between its current alpha and
 * animationEndValue, starting from OnStart through the inherited Play. Each of the three overrides
 * builds the same looping tween for its own component type and stores it in currentPlayAnimation.
 */
using UnityEngine;
using DG.Tweening;

public class BlinkAnimation : TweenAnimationBase
{
    /// <summary>
    /// animationEndValue is the alpha reached at the end of each half-cycle, so the default 0.5
    /// pulses between the starting alpha and half opacity.
    /// </summary>
    [Header("【 アニメーション パラメータ 】")]
    [SerializeField, Tooltip("アニメーションが終了した際のアルファ値を指定します。"), Range(0f, 1f)]
                     float animationEndValue = 0.5f;

    /// <summary>
    /// duration covers one leg of the loop, so a full out-and-back takes twice as long: 2 seconds
    /// with the default of 1.
    /// </summary>
    [SerializeField, Tooltip("アニメーションの時間を指定します。")]
                     float duration = 1f;

    protected override void OnStart()
    {
        Play();
    }

    // アニメーションをプレイする
    protected override void PlayTweenAnimationForSpriteRenderer()
    {
        // Loops of -1 repeat endlessly, and Yoyo reverses each pass instead of jumping back, so
        // the alpha eases out and returns smoothly.
        currentPlayAnimation =
            spriteRenderer.DOFade(animationEndValue, duration)
            .SetLoops(-1, LoopType.Yoyo)
            .SetEase(Ease.InOutSine);
    }

    // アニメーションをプレイする
    protected override void PlayTweenAnimationForUGUIImage()
    {
        currentPlayAnimation =
            image.DOFade(animationEndValue, duration)
            .SetLoops(-1, LoopType.Yoyo)
            .SetEase(Ease.InOutSine);
    }

    // アニメーションをプレイする
    protected override void PlayTweenAnimationForUGUIText()
    {
        currentPlayAnimation =
            text.DOFade(animationEndValue, duration)
            .SetLoops(-1, LoopType.Yoyo)
            .SetEase(Ease.InOutSine);
    }
}
