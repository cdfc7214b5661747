/*
 * Fades the attached sprite to transparent through DOTween after a delay; the renderer is cached
 * in Start, so calls must come afterwards.
 */
using DG.Tweening;
using UnityEngine;

public class BottomWave : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void PlayTweenAnimationForSpriteRenderer(float animTime, float delay)
    {
        spriteRenderer.DOFade(0.0f, animTime).SetDelay(delay).SetEase(Ease.InOutSine);
    }
}
