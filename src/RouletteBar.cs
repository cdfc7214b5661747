/*
 * Animates a slot-style reel on a UI Image. A coroutine swaps in a random sprite after every
 * CurrentRotateSpeed seconds. After stopTime seconds, a tween raises that interval to 1.5 s over 5
 * s with an InCubic ease, so the swaps slow down, and the coroutine is stopped when the tween
 * completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RouletteBar : MonoBehaviour
{
    [SerializeField] List<Sprite> rouletteSpriteList = new List<Sprite>();
    [SerializeField] float        stopTime = 3;

    Image     image;

    Coroutine           currentPlayReelRotateAnim;

    /// <summary>
    /// Despite the name this is a wait interval: it starts at 0, so the sprite changes every frame
    /// until the stop tween raises it.
    /// </summary>
    float CurrentRotateSpeed { get; set; }

    Tween               currentStopTweenAnim;

    private void Start()
    {
        image = GetComponent<Image>();
        ReelRotateStart();
    }

    private void ChangeRouletteSprite(int index = -1)
    {
        // Any out-of-range index, including the default -1, is replaced by a random one. The list
        // must not be empty, or the lookup throws.
        if(index < 0 || rouletteSpriteList.Count <= index) {
            index = Random.Range(0, rouletteSpriteList.Count);
        }
        image.sprite = rouletteSpriteList[index];
    }

    private IEnumerator ReelRotateCoroutine()
    {
        while(true)
        {
            yield return new WaitForSeconds(CurrentRotateSpeed);
            ChangeRouletteSprite();
        }
    }

    private void ReelRotateStart()
    {
        // Stopping the old coroutine keeps a single coroutine swapping sprites.
        if(currentPlayReelRotateAnim != null) {
            StopCoroutine(currentPlayReelRotateAnim);
        }

        currentPlayReelRotateAnim = StartCoroutine(ReelRotateCoroutine());

        DOVirtual.DelayedCall(stopTime, () => {
            ReelStopAnimation();
        });
    }
    private void ReelStopAnimation()
    {
        if(currentStopTweenAnim != null) {
            currentStopTweenAnim.Kill(false);
        }

        // InCubic keeps the interval small early, then grows it fast. Halfway, at 2.5 s, it is 1.5
        // × 0.5³ ≈ 0.19 s.
        currentStopTweenAnim = DOTween.To(() => CurrentRotateSpeed, (speed) => CurrentRotateSpeed = speed, 1.5f, 5).SetEase(Ease.InCubic)
            .OnComplete(() => 
            {
                // The reel stops on whatever sprite was shown last.
                StopCoroutine(currentPlayReelRotateAnim);
            });
    }
}
