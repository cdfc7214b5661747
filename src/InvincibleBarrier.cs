/*
 * On Start, spins the object about Z forever at constant speed, adding rotateValue degrees every
 * duration seconds. At the same time its scale swings between its start value and 0.8 every half
 * second.
 */
using UnityEngine;
using DG.Tweening;

public class InvincibleBarrier : MonoBehaviour
{
    [SerializeField] private float duration;
    [SerializeField] private float rotateValue;

    // Start is called before the first frame update
    void Start()
    {
        PlayRotationTweenAnimation();
        PlayScaleTweenAnimation();
    }

    void PlayRotationTweenAnimation()
    {
        transform.DORotate(new Vector3(0f, 0f, rotateValue), duration).SetRelative().SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
    }

    void PlayScaleTweenAnimation()
    {
        transform.DOScale(0.8f, 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
    }
}
