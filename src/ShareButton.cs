/*
 * On click, plays a sound and deactivates itself and the retry button. After 0.1 s it passes a
 * message holding the current score to SocialConnector.Share, then reactivates both buttons.
 */
using DG.Tweening;
using SocialConnector;
using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// シェアボタンクラス
/// </summary>
public class ShareButton : RxButtonBase {
  [SerializeField]
  private AudioSource audioSource;

  [SerializeField]
  private RxButtonBase retryButton;

  [SerializeField]
  private ScoreLabel score;

  protected override void OnPointerClick(PointerEventData pointerEventData) {
    audioSource.Play();
    isActive = false;
    retryButton.isActive = false;
    DOVirtual.DelayedCall(0.1f, () => {
      string text = "おにびちゃん 〜 ひとり 〜 で " + score.currentScore.ToString() + " スコアを獲得！";
      SocialConnector.SocialConnector.Share(text);
    }).OnComplete(() => {
      isActive = true;
      retryButton.isActive = true;
    });
  }
}
