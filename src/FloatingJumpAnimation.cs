/*
 * On Start, bobs the object endlessly: it rises moveHeight over animationTime with an ease-in,
 * then falls the same distance linearly, so each loop ends where it began.
 */
using UnityEngine;
using DG.Tweening;

public class FloatingJumpAnimation : MonoBehaviour
{
    [SerializeField] float moveHeight;
    [SerializeField] float animationTime;

    // Start is called before the first frame update
    void Start()
    {
        PlayFloatingAnimation();
    }
    void PlayFloatingAnimation()
    {
        var seq = DOTween.Sequence();

        seq.Append(transform.DOMoveY(moveHeight, animationTime).SetRelative().SetEase(Ease.InSine).OnStart(() => { }))
            .Append(transform.DOMoveY(-moveHeight, animationTime).SetRelative().SetEase(Ease.Linear))
            .SetLoops(-1, LoopType.Restart);

    }
}
