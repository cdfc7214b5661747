/*
 * Animates water by scrolling its texture horizontally every frame and bobbing the object up and
 * down with an endless tween.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UniRx.Operators;

/// <summary>
/// 水テクスチャをスクロールさせるコントローラー
/// </summary>
public class WaterScrollController : MonoBehaviour
{
    /// <summary>
    /// 速さ
    /// </summary>
    [SerializeField]
    private float speed = 0.2f;

    /// <summary>
    /// 移動時間
    /// </summary>
    [SerializeField]
    private float duration = 1f;

    /// <summary>
    /// 振れ幅
    /// </summary>
    [SerializeField]
    private float waveHeight = 1f;

    private Renderer myRenderer;

    /// <summary>
    /// 再生中の波のアニメーション
    /// </summary>
    private Tween currentPlayWaveAnim;

    private void Start()
    {
        this.myRenderer = GetComponent<Renderer>();

        this.UpdateAsObservable().Subscribe(_ =>
            {
                // Mathf.Repeat wraps the offset into 0 to 1; at 7 s with speed 0.2 the raw 1.4
                // becomes 0.4, so the texture scrolls continuously.
                var offsetX = Mathf.Repeat(Time.time * speed, 1);
                var offset = new Vector2(offsetX, 0);
                // The sharedMaterial is changed, so every renderer using this material scrolls as
                // well.
                this.myRenderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
            }
        );

        this.PlayTweenWaveAnimation();
    }

    /// <summary>
    /// Tween波アニメーション再生
    /// </summary>
    private void PlayTweenWaveAnimation()
    {
        if (this.currentPlayWaveAnim != null)
        {
            this.currentPlayWaveAnim.Kill();
        }
        // SetRelative makes -waveHeight an offset from the current Y, so the object dips
        // waveHeight below its start and rises back, forever.
        this.currentPlayWaveAnim = this.transform.DOMoveY(-this.waveHeight, this.duration).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine).SetRelative();
    }
}
