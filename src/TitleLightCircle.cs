/*
 * Pulses a sprite's alpha toward endOpacity and back forever, starting after a random delay of up
 * to half a second. StopAnimationAndPlayFadeOut cancels the pending start or the running pulse,
 * fades the sprite to transparent, and calls RemoveSelf on the object when the fade is done.
 */
using UnityEngine;
using DG.Tweening;

public class TitleLightCircle : MonoBehaviour
{
    SpriteRenderer spriteRenderer;

    // アニメーションの秒数
    [SerializeField] float duration;

    // Y座標の移動量
    [SerializeField] float moveValueY;

    // 向かう透明度
    [SerializeField] float endOpacity;

    // 現在アニメーション中のやつ
    Tweener currentPlayAnimation;

    // ループ再生開始の待ち
    Tween delayedPlay;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        // ランダム秒後に再生を開始する
        delayedPlay = DOVirtual.DelayedCall(Random.Range(0f, 0.5f), () =>
        {
            PlayFadeAndScaleAndMoveTweenAnimation();
        });
    }

    /// <summary>
    /// このオブジェクトのフェードアニメーションをループ再生する
    /// </summary>
    void PlayFadeAndScaleAndMoveTweenAnimation()
    {
        currentPlayAnimation = spriteRenderer.DOFade(endOpacity, duration).SetEase(Ease.InOutSine)
            .SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// アニメーションを停止させて、フェードアニメーションを再生させる
    /// </summary>
    public void StopAnimationAndPlayFadeOut(float fadeDuration)
    {
        if(delayedPlay != null)
        {
            // Killing the pending start keeps the pulse from beginning after the fade-out has
            // taken over.
            delayedPlay.Kill();
        }

        // アニメーション中なら
        if(currentPlayAnimation != null)
        {
            // Kill(false) stops the pulse where it is without jumping to its end value, so the
            // fade-out starts from the current alpha.
            currentPlayAnimation.Kill(false);
            currentPlayAnimation = null;
        }

        // The fade-out replaces the pulse in currentPlayAnimation, so a second call kills this
        // fade before starting a new one.
        currentPlayAnimation = spriteRenderer.DOFade(0, fadeDuration).SetEase(Ease.InOutSine)
            .OnComplete(() =>
            {
                // 自身を削除する
                gameObject.RemoveSelf();
            });
    }
}
