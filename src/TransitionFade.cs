/*
 * Fades one kind of visual on this object in or out over duration seconds with linear easing.
 * rootType decides which single component Awake fetches and which branch the start methods take.
 * Each branch first snaps alpha to the opposite end, so a fade always covers the full 0 to 1
 * range. Only the CanvasGroup branch changes interactivity or runs a completion callback.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class TransitionFade : MonoBehaviour
{
    // Rootの判定
    public enum RootType
    {
        SpriteRenderer,
        Image,
        Text,
        SkeletonAnimation,
        CanvasGroup
    }

    // アニメーション時間
    [SerializeField] float duration;

    // Rootの判定
    [SerializeField] RootType rootType;

    /// <summary>
    /// Only the field that matches rootType is filled in Awake; the rest stay null, so rootType
    /// must match the component actually on the object.
    /// </summary>
    SpriteRenderer spriteRenderer;
    Text text;
    Image image;
    SkeletonAnimation skeletonAnimation;
    CanvasGroup canvasGroup;

    void Awake()
    {
        if(rootType == RootType.SpriteRenderer)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        else if(rootType == RootType.Image)
        {
            image = GetComponent<Image>();
        }
        else if (rootType == RootType.Text)
        {
            text = GetComponent<Text>();
        }
        else if (rootType == RootType.SkeletonAnimation)
        {
            skeletonAnimation = GetComponent<SkeletonAnimation>();
        }
        else
        {
            // CanvasGroup is the remaining enum value, so it lands in this else.
            canvasGroup = GetComponent<CanvasGroup>();
        }
    }

    /// <summary>
    /// action runs only for the CanvasGroup type, after its fade ends; the other types ignore it.
    /// </summary>
    public void FadeOutStart(System.Action action = null)
    {
        switch (rootType)
        {
            case RootType.SpriteRenderer:
                // Alpha is set to 1 first so the fade-out runs the full 1 to 0 even from a partly
                // faded state, while the colour channels are kept.
                spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 1);
                FadeForRenderer(0);
                break;

            case RootType.Image:
                image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
                FadeForImage(0);
                break;

            case RootType.Text:
                text.color = new Color(text.color.r, text.color.g, text.color.b, 1);
                FadeForText(0);
                break;

            case RootType.SkeletonAnimation:
                skeletonAnimation.skeleton.A = 1;
                FadeForSkeleton(0);
                break;

            default:
                canvasGroup.alpha = 1;

                // Interaction is switched off as soon as the fade-out begins, so the group cannot
                // be clicked while it disappears.
                canvasGroup.interactable = false;
                FadeForCanvasGroup(0, action);
                break;
        }
    }

    public void FadeInStart()
    {
        switch (rootType)
        {
            case RootType.SpriteRenderer:
                spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 0);
                FadeForRenderer(1);
                break;

            case RootType.Image:
                image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
                FadeForImage(1);
                break;

            case RootType.Text:
                text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
                FadeForText(1);
                break;

            case RootType.SkeletonAnimation:
                skeletonAnimation.skeleton.A = 0;
                FadeForSkeleton(1);
                break;

            default:
                canvasGroup.alpha = 0;
                // Passing true picks the bool overload, which restores interactable only once the
                // fade-in completes.
                FadeForCanvasGroup(1, true);
                break;
        }
    }

    void FadeForRenderer(float endvalue)
    {
            // These fade helpers keep no handle to their tween, so a running fade cannot be
            // stopped through this class.
            spriteRenderer.DOFade(endvalue, duration)
            .SetEase(Ease.Linear);
    }

    void FadeForImage(float endvalue)
    {
        image.DOFade(endvalue, duration)
            .SetEase(Ease.Linear);
    }

    void FadeForText(float endvalue)
    {
        text.DOFade(endvalue, duration)
            .SetEase(Ease.Linear);
    }

    void FadeForSkeleton(float endvalue)
    {
        // DOTween.To drives the skeleton's alpha field through a getter and a setter.
        DOTween.To(() => skeletonAnimation.skeleton.A, fade => skeletonAnimation.skeleton.A = fade, endvalue, duration).SetEase(Ease.Linear);
    }

    void FadeForCanvasGroup(float endValue)
    {
        canvasGroup.DOFade(endValue, duration).SetEase(Ease.Linear);
    }

    /// <summary>
    /// The overloads differ by their second argument: a bool sets interactable on completion, while
    /// an Action runs the callback instead.
    /// </summary>
    void FadeForCanvasGroup(float endValue, bool interactable)
    {
        canvasGroup.DOFade(endValue, duration).SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                canvasGroup.interactable = interactable;
            });
    }

    void FadeForCanvasGroup(float endValue, System.Action action)
    {
        canvasGroup.DOFade(endValue, duration).SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                // The null-conditional call makes the default null action a no-op.
                action?.Invoke();
            });
    }
}
