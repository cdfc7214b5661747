/*
 * Fades a CanvasGroup in and out with DOTween. Start hides it by setting alpha to 0, and callers
 * later tween alpha to 1 or back to 0 with an OutSine ease over the inspector-set durations.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// バックユーザーインターフェースキャンバスクラス
/// </summary>
public class BackUserInterfaceCanvas : MonoBehaviour {

  #region プロパティ
  private CanvasGroup canvasGroup;
  #endregion

  #region インスペクタで調整する値
  [Header("【 アニメ パラメータ 】")]

  [SerializeField, Tooltip("FadeInアニメの再生時間を指定します。")]
  private float fadeInDuration = 1f;

  [SerializeField, Tooltip("FadeOutアニメの再生時間を指定します。")]
  private float fadeOutDuration = 0.5f;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    // canvasGroup stays null until Start runs, so both fade methods depend on Start having run
    // first.
    canvasGroup = GetComponent<CanvasGroup>();
    canvasGroup.alpha = 0;
  }

  #region FadeIn / FadeOutアニメーション
  /// <summary>
  /// FadeInアニメを再生します。
  /// </summary>
  public void PlayFadeInTweenAnimation() {
    canvasGroup.DOFade(1, fadeInDuration).SetEase(Ease.OutSine);
  }

  /// <summary>
  /// FadeOutアニメを再生します。
  /// </summary>
  public void PlayFadeOutTweenAnimation() {
    canvasGroup.DOFade(0, fadeOutDuration).SetEase(Ease.OutSine);
  }
  #endregion
}
