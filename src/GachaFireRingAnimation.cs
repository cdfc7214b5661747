/*
 * Grows a ring to endScaleValue, then makes it pulse forever and, whiteOutBeginTimer seconds into
 * the pulse, starts a white-out fade. currentPlayAnim holds the active scale tween so Reset can
 * stop it.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 炎のGO本体に適用させるScaleアニメーション
/// </summary>

public class GachaFireRingAnimation : MonoBehaviour
{
    [SerializeField]
    private float endScaleValue;
    [SerializeField]
    private float duration;
    [SerializeField]
    private float offsetScaleValue;
    [SerializeField]
    private float subDuration;

    DG.Tweening.Tweener currentPlayAnim;

    [SerializeField]
    private float whiteOutBeginTimer;
    [SerializeField]
    private WhiteOutSpriteAnim whiteOutSpriteAnim;

    public void PlayScaleInAnimation()
    {
        // The pulse phase begins only once this linear grow completes.
        currentPlayAnim = transform.DOScale(endScaleValue, duration).SetEase(Ease.Linear).OnComplete(() =>
        {
            PlayScaleInOutAniamtion();
        });
    }

    void PlayScaleInOutAniamtion()
    {
        if (currentPlayAnim != null)
        {
            currentPlayAnim.Kill();
        }

        // Relative yoyo: with endScaleValue 1 and offsetScaleValue 0.2 the scale swings between 1
        // and 0.8 on every axis, each half taking subDuration.
        currentPlayAnim = transform.DOScale(-offsetScaleValue, subDuration).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);

        // The delayed call is not stored, so Reset does not cancel it.
        DOVirtual.DelayedCall(whiteOutBeginTimer, () => whiteOutSpriteAnim.PlayfadeInAnimation());
    }

    public void Reset()
    {
        if (currentPlayAnim != null)
        {
            currentPlayAnim.Kill();
            currentPlayAnim = null;
        }

        // Only x and y are zeroed; z keeps its value.
        var localScaleValue = transform.localScale;
        localScaleValue.x = 0f;
        localScaleValue.y = 0f;
        transform.localScale = localScaleValue;
    }
}
