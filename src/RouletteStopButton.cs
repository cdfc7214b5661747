/*
 * Stops the roulette reel on this object when pressed, acting on pointer down rather than on
 * click. It first sets the close button's isActive to false so that button ignores input.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;

public class RouletteStopButton : RxButtonBase
{
    private RouletteReelImage rouletteReel;
    [SerializeField]
    private RouletteCloseButton rouletteClose;
    // Use this for initialization
    protected override void OnStart()
    {
        rouletteReel = GetComponent<RouletteReelImage>();
    }

    protected override void OnPointerDown(PointerEventData pointerEventData)
    {
        rouletteClose.isActive = false;
        rouletteReel.ReelStopAnimation();
    }
}
