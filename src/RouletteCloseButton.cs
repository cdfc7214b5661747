/*
 * On press, deactivates itself and the roulette stop button, then starts the roulette panel's
 * fade-out with an argument of 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// ルーレットの閉じるボタンのクラス
/// </summary>
public class RouletteCloseButton : RxButtonBase {

  [SerializeField]
  private RouletteStopButton rouletteStop;
  [SerializeField]
  private RoulettePanel roulettePanel;

  protected override void OnStart() {
  }

  protected override void OnPointerDown(PointerEventData pointerEventData) {
    isActive = false;
    rouletteStop.isActive = false;
    roulettePanel.PlayFadeOutAnimation(0f);
  }
}
