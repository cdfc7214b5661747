using UnityEngine;
using DG.Tweening;

/// <summary>
/// 自機が消滅する時のライトサークルのアニメーション
/// </summary>
public class LightCircleFadeAnimation : MonoBehaviour
{
    [SerializeField] private float duration = 1f;
    [SerializeField] private float endScale = 2f;

    private SpriteRenderer spriteRenderer;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void PlayFadeOutAndScaleAnimation()
    {
        // The circle spreads out while it fades, both over the same time.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOScale(endScale, duration).SetEase(Ease.OutSine));
        sequence.Join(spriteRenderer.DOFade(0f, duration).SetEase(Ease.OutSine));
    }
}
