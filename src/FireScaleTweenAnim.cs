/*
 * When called, starts an endless back-and-forth scale tween between the current scale and a
 * uniform minScaleValue, each half taking duration seconds.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 炎のGO本体に適用させるScaleアニメーション
/// </summary>
public class FireScaleTweenAnim : MonoBehaviour
{
    [SerializeField]
    private float minScaleValue;
    [SerializeField]
    private float duration;

    public void PlayFireScaleAnimation()
    {
        transform.DOScale(minScaleValue, duration).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }
}
