using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Linq;

/// <summary>
/// Swaps the face sprite according to the selected character and plays a short squash tween when a
/// wall is hit.
/// </summary>
public class FaceAnimation : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    [SerializeField] private List<Sprite> playerNormalFaceList = new List<Sprite>();
    [SerializeField] private List<Sprite> playerInvincibleFaceList = new List<Sprite>();
    private Vector3 initialScaleValue;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        initialScaleValue = transform.localScale;
        PlayIdleAnimation();
    }

    public void PlayRainBowAnimation()
    {
        // Both face lists are indexed by the selected character type, so each needs one entry per
        // character, in the same order.
        spriteRenderer.sprite = playerInvincibleFaceList[SaveManagement.SaveManager.selectedCharacterType];
    }

    public void PlayIdleAnimation()
    {
        spriteRenderer.sprite = playerNormalFaceList[SaveManagement.SaveManager.selectedCharacterType];
    }

    public void PlayWallHitTweenAnimation()
    {
        // The scale is read once at Start, so the sequence always returns to that scale, even when
        // a hit comes before the last one's tween ends; 1.0 grows to 1.4 and back within 0.15 seconds.

        Sequence sequence = DOTween.Sequence();
        sequence
            .Append(transform.DOScale(initialScaleValue * 1.4f, 0.05f).SetEase(Ease.OutSine))
            .Append(transform.DOScale(initialScaleValue, 0.1f).SetEase(Ease.InSine));


    }

}
