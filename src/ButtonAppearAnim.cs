/*
 * Makes a UI element grow vertically from flat to full height, staggered by an index so a row of
 * buttons appears one after another. OnStart flattens the element, the image override scales it
 * back up, and the sprite and text overrides do nothing.
 */
using UnityEngine;

using DG.Tweening;

public class ButtonAppearAnim : TweenAnimationBase
{
    [Space(10f)]
    [Header("【 インデックス 】")]
    [SerializeField, Tooltip("インデックス番号を指定します。")] int indexNumber;

    [Header("【 アニメーション パラメータ 】")]
    [SerializeField, Tooltip("アニメーションの時間を指定します。")] float duration = 0.2f;
    [SerializeField, Tooltip("遅延時間を指定します。")] float delayTime = 0.2f;


    protected override void OnStart()
    {
        // A Y scale of 0 keeps the element invisible until the grow tween runs.
        rectTransform.localScale = new Vector3(1, 0, 1);
    }

    // アニメーションをプレイする
    protected override void PlayTweenAnimationForSpriteRenderer()
    {
    }

    // アニメーションをプレイする
    protected override void PlayTweenAnimationForUGUIImage()
    {
        // The delay grows with the index: with 0.2 seconds and index 3, this element starts
        // growing after 0.6 seconds.
        currentPlayAnimation =
            rectTransform.DOScaleY(1, duration)
            .SetEase(Ease.InSine)
            .SetDelay(delayTime * indexNumber);
    }

    // アニメーションをプレイする
    protected override void PlayTweenAnimationForUGUIText()
    {
    }
}
