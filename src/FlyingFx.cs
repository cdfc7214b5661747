/*
 * Spawns a short-lived aura sprite, waits, then shrinks and half-fades it before destroying its
 * GameObject. Start caches the SpriteRenderer and the parent JumpEffectParent, Initialize needs
 * both to set scale and sprite, and only then is the scale-out sequence built.
 */
using System.Collections.Generic;
using DG.Tweening;
using SaveManagement;
using UnityEngine;

/// <summary>
/// 空中に浮かぶオーラを生成する処理
/// </summary>
public class FlyingFx : MonoBehaviour
{
    [SerializeField]
    private float duration = 0.2f;

    /// <summary>
    /// 消された後に表示されるまでの時間
    /// </summary>
    [SerializeField]
    private float delayTime = 0.5f;

    /// <summary>
    /// スプライトレンダラー
    /// </summary>
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// 現在再生しているシーケンス
    /// </summary>
    Sequence currentPlaySequence;

    /// <summary>
    /// エフェクト用のスプライトリスト
    /// </summary>
    [SerializeField]
    private List<Sprite> effectSpriteList = new List<Sprite>();

    /// <summary>
    /// 無敵状態のソードマンスプライト
    /// </summary>
    [SerializeField]
    private Sprite invincibleSprite;

    /// <summary>
    /// ジャンプのプレハブ処理
    /// </summary>
    private JumpEffectParent jumpEffectParent;

    private void Start()
    {
        this.spriteRenderer = this.GetComponent<SpriteRenderer>();
        this.jumpEffectParent = this.GetComponentInParent<JumpEffectParent>();
        this.Initialize();
        this.PlayScaleOutTweenAnimation();
    }

    /// <summary>
    /// Scaleを操作するアニメーション
    /// </summary>
    private void PlayScaleOutTweenAnimation()
    {
        // Kill(false) drops an earlier sequence without completing it, so its Destroy callback
        // does not run.
        if (currentPlaySequence != null)
        {
            currentPlaySequence.Kill(false);
        }

        this.currentPlaySequence = DOTween.Sequence();
        // Join starts the fade together with the scale and both carry the same delay, so with the
        // defaults they run side by side from 0.5 s to 0.7 s; alpha stops at 0.5, not 0.
        this.currentPlaySequence.Append(this.transform.DOScale(0f, this.duration).SetEase(Ease.InSine).SetDelay(this.delayTime));
        this.currentPlaySequence.Join(this.spriteRenderer.DOFade(0.5f, this.duration).SetEase(Ease.InSine).SetDelay(this.delayTime));
        this.currentPlaySequence.OnComplete(() =>
        {
            Destroy(this.gameObject);
        });
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void Initialize()
    {
        transform.localScale = new Vector3(0.6f, 0.6f, 1f);

        if (this.jumpEffectParent.player.isInvisible)
        {
            this.spriteRenderer.sprite = this.invincibleSprite;
        }
        else
        {
            // The selected character type is used directly as a list index, so it must be within
            // effectSpriteList's range.
            this.spriteRenderer.sprite = this.effectSpriteList[SaveManager.selectedCharacterType];
        }
    }
}
