/*
 * Fades the panel's CanvasGroup in and out. Start hides it with alpha 0, and the two public
 * methods tween alpha to 1 or to 0 with an OutSine ease.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// メインUIパネルクラス
/// </summary>
public class MainUIPanel : MonoBehaviour {

  #region プロパティ
  private CanvasGroup canvasGroup;
  #endregion

  #region インスペクタで調整する値
  [Header("アニメ パラメータ")]

  [SerializeField, Range(0.5f, 1f), Tooltip("FadeInアニメの再生時間を指定します。")]
  private float fadeInDuration = 1f;

  [SerializeField, Range(0.5f, 1f), Tooltip("FadeOutアニメの再生時間を指定します。")]
  private float fadeOutDuration = 0.5f;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    canvasGroup = GetComponent<CanvasGroup>();
    canvasGroup.alpha = 0;
  }

  #region FadeIn/FadeOutアニメーション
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
