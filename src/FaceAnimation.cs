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
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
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
        // The scale is read when the call starts, so the sequence always returns to that scale;
        // 1.0 grows to 1.4 and back within 0.15 seconds.
        var initialScaleValue = transform.localScale;

        Sequence spritesequence = DOTween.Sequence();
        spritesequence
            .Append(transform.DOScale(initialScaleValue * 1.4f, 0.05f).SetEase(Ease.OutSine))
            .Append(transform.DOScale(initialScaleValue, 0.1f).SetEase(Ease.InSine));


    }

}
