/*
 * Grows a puddle in and shrinks it out by tweening its scale, with directionX mirroring it
 * horizontally. Both play methods kill the stored tween and sequence first, so appear and
 * disappear can interrupt each other.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 水たまりのTransform操作
/// </summary>
public class LiquidTweenAnimation : MonoBehaviour
{
    /// <summary>
    /// 再生中のアニメーション
    /// </summary>
    private Tween currentPlayAnimation;

    /// <summary>
    /// 再生中のシーケンス
    /// </summary>
    private Sequence currentPlaySequence;

    /// <summary>
    /// Xの方向
    /// </summary>
    [SerializeField]
    private int directionX;

    /// <summary>
    /// スケールアウト時間
    /// </summary>
    float scaleOutTime = 0.5f;

    /// <summary>
    /// 水たまり出現アニメーション
    /// </summary>
    public void PlayLiquidAppearAnim()
    {
        if (currentPlayAnimation != null)
        {
            currentPlayAnimation.Kill();
        }

        if (this.currentPlaySequence != null)
        {
            this.currentPlaySequence.Kill();
        }

        this.transform.SetScale(Vector2.zero);
        this.currentPlaySequence = DOTween.Sequence();
        // Linear growth to 70% in 0.5 s, then an elastic settle to full size in 2.5 s, 3 s in all;
        // a directionX of -1 makes the X targets -0.7 and -1.
        this.currentPlaySequence.Append(this.transform.DOScale(new Vector2(0.7f * directionX, 0.7f), 0.5f).SetEase(Ease.Linear));
        this.currentPlaySequence.Append(this.transform.DOScale(new Vector2(1f * directionX, 1f), 2.5f).SetEase(Ease.OutElastic));
    }

    /// <summary>
    /// 水たまり消滅アニメーション
    /// </summary>
    public void PlayLiquidDisappearAnim()
    {
        if (currentPlayAnimation != null)
        {
            currentPlayAnimation.Kill();
        }

        if (this.currentPlaySequence != null)
        {
            this.currentPlaySequence.Kill();
        }

        // Full size is set first so the shrink over scaleOutTime starts from there even if the
        // appear sequence was cut short.
        this.transform.SetScale(1f * directionX, 1f);
        this.currentPlayAnimation = this.transform.DOScale(Vector2.zero, this.scaleOutTime).SetEase(Ease.OutSine);
    }
}
