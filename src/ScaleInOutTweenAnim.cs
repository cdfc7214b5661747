/*
 * Endlessly pulses a sprite object's scale between its starting scale and one.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 拡大縮小するだけのアニメーション処理
/// </summary>
public class ScaleInOutTweenAnim : TweenAnimationBase
{
    /// <summary>
    /// 再生時間
    /// </summary>
    [SerializeField, Tooltip("アニメーションの時間を指定します。")]
    private float duration = 0.2f;

    /// <summary>
    /// スプライトへの再生
    /// </summary>
    protected override void PlayTweenAnimationForSpriteRenderer()
    {
        // A loop count of -1 repeats forever and Yoyo reverses each pass; the base Stop can end it
        // through currentPlayAnimation.
        this.currentPlayAnimation = this.transform.DOScale(Vector3.one, this.duration).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }
}
