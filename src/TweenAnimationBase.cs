/*
 * Shared base for tween components: Start caches Image, Text, SpriteRenderer and RectTransform,
 * any of which may be missing, then calls OnStart. Play picks one virtual play method from what
 * was found, and Stop kills whatever tween or sequence a subclass stored in the two protected
 * fields, so subclasses must keep their tweens there for Stop to reach them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweenアニメーションの機能をまとめた継承すべきベースクラス
/// </summary>
public abstract class TweenAnimationBase : MonoBehaviour
{
    /// <summary>
    /// 画像コンポーネント
    /// </summary>
    protected Image image;

    /// <summary>
    /// テキストコンポーネント
    /// </summary>
    protected Text text;

    /// <summary>
    /// スプライトレンダラ
    /// </summary>
    protected SpriteRenderer spriteRenderer;

    /// <summary>
    /// RectTransform要素
    /// </summary>
    protected RectTransform rectTransform;

    /// <summary>
    /// 再生中のアニメーション
    /// </summary>
    protected Tween currentPlayAnimation;

    /// <summary>
    /// 再生中の一連のアニメーション
    /// </summary>
    protected Sequence currentPlaySequence;

    private void Start()
    {
        this.image = this.GetComponent<Image>();
        this.rectTransform = this.GetComponent<RectTransform>();
        this.text = this.GetComponent<Text>();
        this.spriteRenderer = this.GetComponent<SpriteRenderer>();
        // OnStart runs after caching so subclasses that play immediately already see the
        // components.
        this.OnStart();
    }

    /// <summary>
    /// Startでコールする処理
    /// </summary>
    protected virtual void OnStart()
    {
    }

    /// <summary>
    /// UGUIImageへの再生
    /// </summary>
    protected virtual void PlayTweenAnimationForUGUIImage()
    {
    }

    /// <summary>
    /// UGUITextへの再生
    /// </summary>
    protected virtual void PlayTweenAnimationForUGUIText()
    {
    }

    /// <summary>
    /// スプライトへの再生
    /// </summary>
    protected virtual void PlayTweenAnimationForSpriteRenderer()
    {
    }

    /// <summary>
    /// 再生
    /// </summary>
    public void Play()
    {
        // Priority is Image, then Text, then SpriteRenderer; an object with both an Image and a
        // Text takes only the Image path. Called before Start, every field is still null and the
        // sprite method is called.
        if (this.image == null)
        {
            if (this.text == null)
            {
                this.PlayTweenAnimationForSpriteRenderer();
            }
            else
            {
                this.PlayTweenAnimationForUGUIText();
            }
        }
        else
        {
            this.PlayTweenAnimationForUGUIImage();
        }
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        if (this.currentPlaySequence != null)
        {
            // Kill() does not complete the tween, so OnComplete callbacks such as
            // OnAnimationFinishedCallback are skipped.
            this.currentPlaySequence.Kill();
        }

        if (this.currentPlayAnimation != null)
        {
            this.currentPlayAnimation.Kill();
        }
    }

    /// <summary>
    /// アニメーションが終了した場合のコールバック
    /// </summary>
    protected virtual void OnAnimationFinishedCallback() { }
}
