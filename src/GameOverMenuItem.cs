/*
 * Hides a menu item's CanvasGroup on start and fades it in after a delay scaled by its index. When
 * the fade completes, it sets isActive on the RxButtonBase on the same object, if there is one.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ゲームオーバーメニューアイテムクラス
/// </summary>
public class GameOverMenuItem : MonoBehaviour {
  #region プロパティ
  private CanvasGroup canvasGroup;
  private RxButtonBase rxButton;
  #endregion

  #region インスペクタで調整する値
  [Header("【 アニメ パラメータ 】")]

  [SerializeField, Range(0.1f, 1f), Tooltip("遅延時間を指定します。")]
  private float delayTime = 0.2f;

  [SerializeField, Range(0.1f, 1f), Tooltip("アニメ時間を指定します。")]
  private float duration = 0.3f;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    canvasGroup = GetComponent<CanvasGroup>();
    rxButton = GetComponent<RxButtonBase>();
    canvasGroup.alpha = 0;
  }

  #region FadeInアニメーション
  public void PlayFadeInTweenAnimation(int index) {
    // The delay grows with index: with delayTime 0.2, item 0 starts at once and item 2 starts
    // after 0.4 s, so the items appear in turn.
    canvasGroup.DOFade(1, duration).SetEase(Ease.InSine).SetDelay(index * delayTime).OnComplete(() => {
      if(rxButton != null) {
        rxButton.isActive = true;
      }
    });
  }
  #endregion
}
