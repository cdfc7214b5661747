/*
 * Resumes play and plays a sound when pressed while the player is paused; a press at any other
 * time does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// ポーズボタンクラス
/// </summary>
public class PauseButton : RxButtonBase {
  [SerializeField]
  private PlayerController player;

  [SerializeField]
  private AudioSource audioSource;

  protected override void OnStart() {
  }

  /// <summary>
  /// ボタンを押した際の押下処理
  /// </summary>
  /// <param name="pointerEventData">ポインタイベント引数</param>
  protected override void OnPointerDown(PointerEventData pointerEventData) {
    if (player.isPause) {
      player.OnResume(false);
      audioSource.Play();
    }
  }
}
