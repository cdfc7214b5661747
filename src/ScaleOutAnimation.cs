/*
 * Stretches an object along X while fading it, then activates the title main menu panel. The three
 * overrides build the same two-tween sequence and differ only in what they move and fade: the
 * transform with the SpriteRenderer, or the RectTransform with an Image or a Text, as chosen by
 * the base Play. There is no OnStart override, so this runs only when Play is called.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// スケールアウトするアニメーション
/// </summary>
public class ScaleOutAnimation : TweenAnimationBase
{
    /// <summary>
    /// 終了した時のAlphaの補完値
    /// </summary>
    [SerializeField, Header("アニメーション パラメータ"), Range(0f, 1f), Tooltip("アニメーションが終了した際のアルファ値を指定します。")]
    private float fadeEndValue;

    /// <summary>
    /// タイトルメインメニューパネル
    /// </summary>
    [SerializeField, Space(10), Header("【 タイトルメインメニューパネル 】"), Tooltip("タイトルメインメニューパネルを指定します。")]
    private GameObject titleMainMenuPanel;
    
    /// <summary>
    /// X方向のScale補完値
    /// </summary>
    [SerializeField, Range(0f, 10f), Tooltip("アニメが終了した際のX成分拡大値を指定します。")]
    private float scaleXEndValue = 5f;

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
        this.currentPlaySequence = DOTween.Sequence();
        // Append then Join runs scale and fade together; with scaleXEndValue 5 and duration 0.2
        // the X scale reaches 5 in 0.2 s while Y and Z keep their values.
        this.currentPlaySequence.Append(this.transform.DOScaleX(this.scaleXEndValue, this.duration).SetEase(Ease.InSine));
        // With no value set, fadeEndValue is 0 and the object ends fully transparent.
        this.currentPlaySequence.Join(this.spriteRenderer.DOFade(this.fadeEndValue, this.duration).SetEase(Ease.InSine));
        this.currentPlaySequence.OnComplete(() =>
        {
            this.OnAnimationFinishedCallback();
        });
    }

    /// <summary>
    /// UGUIへの再生
    /// </summary>
    protected override void PlayTweenAnimationForUGUIImage()
    {
        this.currentPlaySequence = DOTween.Sequence();
        this.currentPlaySequence.Append(this.rectTransform.DOScaleX(this.scaleXEndValue, this.duration).SetEase(Ease.InSine));
        this.currentPlaySequence.Join(this.image.DOFade(this.fadeEndValue, this.duration).SetEase(Ease.InSine));
        this.currentPlaySequence.OnComplete(() =>
        {
            this.OnAnimationFinishedCallback();
        });
    }

    /// <summary>
    /// UGUIテキストへの再生
    /// </summary>
    protected override void PlayTweenAnimationForUGUIText()
    {
        this.currentPlaySequence = DOTween.Sequence();
        this.currentPlaySequence.Append(this.rectTransform.DOScaleX(this.scaleXEndValue, this.duration).SetEase(Ease.InSine));
        this.currentPlaySequence.Join(this.text.DOFade(this.fadeEndValue, this.duration).SetEase(Ease.InSine));
        this.currentPlaySequence.OnComplete(() =>
        {
            this.OnAnimationFinishedCallback();
        });
    }

    /// <summary>
    /// フェード終了後のコールバック
    /// </summary>
    protected override void OnAnimationFinishedCallback()
    {
        // Reached only when the sequence completes; a Stop kills it without this callback.
        this.titleMainMenuPanel.SetActive(true);
    }
}
