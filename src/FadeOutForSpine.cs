/*
 * Fades a Spine skeleton's alpha to zero with a DOTween tween after a delay, and can destroy the
 * GameObject when the fade ends. One overload takes the duration and delay from its caller, and
 * the other uses the inspector values. Both need Start to have cached the SkeletonAnimation first.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using DG.Tweening;

/// <summary>
/// Spineを徐々に消す演出（主にデスモーション時に使用）
/// </summary>

public class FadeOutForSpine : MonoBehaviour
{
    SkeletonAnimation skeletonAnim;
    [Header("【パラメータ】")]
    [SerializeField] float fadeOutDuration = 1.5f;
    [SerializeField] float fadeOutDelay = 1f;
    [SerializeField] bool destroyAtEnd = false;

   
    void Start()
    {
        skeletonAnim = GetComponent<SkeletonAnimation>();
    }

    /// <summary>
    /// Tweens skeleton.A from its current value to 0 over duration seconds, starting after delay
    /// seconds; with (1.5, 1) the skeleton is fully transparent 2.5 seconds after the call.
    /// </summary>
    public void PlayFadeOutTweenAnimation(float duration, float delay)
    {
        DOTween.To(
            () => skeletonAnim.skeleton.A,//第一引数で透明度を取得して、
            (float alpha) => skeletonAnim.skeleton.A = alpha,//透明度を設定する。
            0.0f,//Endの透明度
            duration//durationの時間で
            ).SetDelay(delay).OnComplete(() =>
            {
                // destroyAtEnd is read when the tween completes, not when it starts.
                if (destroyAtEnd)
                {
                    Destroy(this.gameObject);
                }
            });//透明にする。
    }

    public void PlayFadeOutTweenAnimation()
    {
        DOTween.To(
            () => skeletonAnim.skeleton.A,//第一引数で透明度を取得して、
            (float alpha) => skeletonAnim.skeleton.A = alpha,//透明度を設定する。
            0.0f,//Endの透明度
            fadeOutDuration//durationの時間で
            ).SetDelay(fadeOutDelay).OnComplete(() =>
            {
                if (destroyAtEnd)
                {
                    Destroy(this.gameObject);
                }
            });//透明にする。
    }
}
