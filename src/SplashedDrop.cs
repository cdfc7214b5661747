/*
 * Plays a water-drop Spine animation once, then fades the whole skeleton out over two seconds.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using UniRx;
using UnityEngine;

/// <summary>
/// 飛沫が溜まっていくのときに生成する水滴のアニメーション処理
/// </summary>
public class SplashedDrop : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;

    private Tween currentPlayEndAnimation;

    /// <summary>
    /// 水の不透明度
    /// </summary>
    private float CurrentOpacity { get; set; }

    private void Start()
    {
        this.CurrentOpacity = 1f;
        this.skeletonAnimation = this.GetComponent<SkeletonAnimation>();
        this.skeletonAnimation.state.Complete += this.OnCompleteSpineAnim;
        this.skeletonAnimation.state.SetAnimation(1, "animation", false);
    }

    /// <summary>
    /// The null check lets only the first completion event start the fade, so a later Complete does
    /// not restart it.
    /// </summary>
    private void OnCompleteSpineAnim(TrackEntry track)
    {
        if (this.currentPlayEndAnimation != null)
        {
            return;
        }

        // CurrentOpacity is tweened from 1 to 0 and copied into the skeleton's A on each update,
        // which is what changes the drawn opacity.
        this.currentPlayEndAnimation = DOTween.To(() => this.CurrentOpacity, alpha => CurrentOpacity = alpha, 0, 2f).SetEase(Ease.InBack).OnUpdate(() =>
        {
            skeletonAnimation.skeleton.A = this.CurrentOpacity;
        });
    }
}
