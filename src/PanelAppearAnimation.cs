/*
 * Fades a panel's UGUI Image to half alpha as soon as it starts, then plays every listed button
 * appear animation. Only the Image path is overridden, so without an Image component Play reaches
 * base methods that do nothing.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// パネルが表示された時のアニメーション処理
/// </summary>
public class PanelAppearAnimation : TweenAnimationBase
{
    /// <summary>
    /// 再生時間
    /// </summary>
    [SerializeField, Header("【 アニメーション パラメータ 】"), Tooltip("アニメーションの時間を指定します。")]
    private float duration = 0.2f;

    /// <summary>
    /// 終了時のボタンのアニメーション
    /// </summary>
    [SerializeField, Space(10), Header("【 ボタンアニメーション 】"), Tooltip("ボタン出現アニメーションを指定します。")]
    private List<ButtonAppearAnim> buttonAnimationList = new List<ButtonAppearAnim>();

    /// <summary>
    /// 始めのUpdate
    /// </summary>
    protected override void OnStart()
    {
        this.Play();
    }

    /// <summary>
    /// UGUIへの再生
    /// </summary>
    protected override void PlayTweenAnimationForUGUIImage()
    {
        // Stored in currentPlayAnimation so the base Stop can kill it; a killed fade skips
        // OnComplete, and the buttons then do not appear.
        this.currentPlayAnimation = this.image.DOFade(0.5f, this.duration).SetEase(Ease.OutSine).OnComplete(() =>
        {
            this.OnAnimationFinishedCallback();
        });
    }

    /// <summary>
    /// アニメーション終了後のコールバック
    /// </summary>
    protected override void OnAnimationFinishedCallback()
    {
        foreach (ButtonAppearAnim buttonAnimation in this.buttonAnimationList)
        {
            buttonAnimation.Play();
        }
    }
}
