/*
 * Repeatedly grows a sprite from startScale to endScale while fading it in from transparent,
 * restarting each cycle from those start values.
 */
using UnityEngine;
using DG.Tweening;

public class StageRoulette : MonoBehaviour
{
    // SpriteRendererコンポーネント
    SpriteRenderer spriteRenderer;

    // 開始時のスケール値
    [SerializeField] Vector3 startScale;

    // 終了時のスケール値
    [SerializeField] Vector3 endScale;

    // アニメーションの時間
    [SerializeField] float duration;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        PlayReelRouletteStartTweenAnim();
    }

    /// <summary>
    /// リールが回転を開始する際のトゥイーンアニメーションを再生する
    /// </summary>
    void PlayReelRouletteStartTweenAnim()
    {
        transform.localScale = startScale;
        // Setting alpha 0 here gives the fade its start value, and with Restart looping every
        // cycle jumps back to it.
        spriteRenderer.color = new Color(1, 1, 1, 0);

        Sequence seq = DOTween.Sequence();
        seq.Append(transform.DOScale(endScale, duration).SetEase(Ease.InOutSine));
        // Join runs the fade alongside the scale, so both take duration and finish together.
        seq.Join(spriteRenderer.DOFade(1, duration).SetEase(Ease.InOutSine));

        seq.SetLoops(-1, LoopType.Restart);
    }
}
