/*
 * Shows this object in place of attensionText for duration seconds, then swaps them back. Calling
 * SwitchToObject again kills any pending swap-back, so the timer restarts from the latest call.
 */
using UnityEngine;
using DG.Tweening;

public class SwitchText : MonoBehaviour
{
    // S_Level_Intensity_Up
    [SerializeField] GameObject attensionText;

    [SerializeField] float duration;

    Tween currentPlayTween;

    void Start()
    {

    }

    public void SwitchToObject()
    {
        if(currentPlayTween != null)
        {
            currentPlayTween.Kill();
        }

        attensionText.SetActive(false);
        gameObject.SetActive(true);

        // The stored handle lets a later call cancel this delayed swap before it fires.
        currentPlayTween = DOVirtual.DelayedCall(duration, () =>
        {
            attensionText.SetActive(true);
            gameObject.SetActive(false);
        });
    }
}
