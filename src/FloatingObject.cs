/*
 * Bobs the object up and down on Y with a sine ease, starting in Start; it loops back and forth
 * when isLoop is set and otherwise rises once.
 */
using UnityEngine;
using DG.Tweening;

public class FloatingObject : MonoBehaviour
{
    [Header("【 アニメーション速度 】")]
    [SerializeField, Tooltip("アニメーションの速度を変更できます。"), Range(0f, 1f)] float animationTime = 0.5f;

    [Space(10f)]
    [Header("【 移動量 】")]
    [SerializeField, Tooltip("オブジェクトが動く距離を変更できます。"), Range(0f, 1f)] float moveValue = 0.25f;

    [Space(10f)]
    [Header("【 ループ 】")]
    [SerializeField, Tooltip("ループを指定します。")] bool isLoop = true;

	void Start()
    {
        PlayFloatingTweenAnimation();
	}

    void PlayFloatingTweenAnimation()
    {
        // SetRelative makes moveValue an offset from the current Y, so 0.25 lifts the object 0.25
        // units above where it stands.
        var tweenAnimation = transform.DOMoveY(moveValue, animationTime).SetRelative().SetEase(Ease.InOutSine);

        if(isLoop == true)
        {
            tweenAnimation.SetLoops(-1, LoopType.Yoyo);
        }
    }
}
