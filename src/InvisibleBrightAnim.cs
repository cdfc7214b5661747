/*
 * Caches the SkeletonAnimation on Start before calling PlayInvisibleTweenAnimation.
 * changeSkeletonColorValue writes one value into the skeleton's red, green, blue and alpha, so 0
 * makes it black and fully transparent.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using DG.Tweening;

/// <summary>
/// Bottle003の倒れた時の光エフェクト
/// </summary>
public class InvisibleBrightAnim : MonoBehaviour
{
    SkeletonAnimation skeletonAnim;

    private void Start()
    {
        skeletonAnim = GetComponent<SkeletonAnimation>();
        PlayInvisibleTweenAnimation();
    }

    public void PlayInvisibleTweenAnimation()
    {
    }

    private void changeSkeletonColorValue(float value)
    {
        skeletonAnim.skeleton.R = value;
        skeletonAnim.skeleton.G = value;
        skeletonAnim.skeleton.B = value;
        skeletonAnim.skeleton.A = value;
    }

    void Test()
    {

    }
}
