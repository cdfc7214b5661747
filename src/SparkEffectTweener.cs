/*
 * Plays a DOTween sequence that grows the sprite from zero scale while fading it from half alpha
 * to invisible over one duration.
 */
using UnityEngine;
using DG.Tweening;

public class SparkEffectTweener : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private Sequence currentPlayAnim;

    [SerializeField]
    private float duration;
    [SerializeField]
    private float endScale;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void PlayFadeAndScaleAnimation()
    {
        // Kills any sequence still running so a replay restarts from the initial state.
        if (currentPlayAnim != null)
        {
            currentPlayAnim.Kill();
            currentPlayAnim = null;
        }

        spriteRenderer.color = new Color(1, 1, 1, 0.5f);
        this.transform.localScale = new Vector3(0, 0, 1);
        currentPlayAnim = DOTween.Sequence();

        currentPlayAnim.Append(this.transform.DOScale(endScale, duration).SetEase(Ease.InSine));
        // Join runs the fade alongside the scale tween, not after it.
        currentPlayAnim.Join(spriteRenderer.DOFade(0, duration).SetEase(Ease.InSine));
    }
}
