/*
 * Fades this panel's CanvasGroup to transparent with an out-sine ease; the panel stays active
 * afterwards.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// タッチトゥスタートパネルクラス
/// </summary>
public class TouchToStartPanel : MonoBehaviour {

  #region プロパティ
  private CanvasGroup canvasGroup;
  #endregion

  #region インスペクタで調整する値
  [SerializeField, Tooltip("FadeOutアニメの再生時間を指定します。")]
  private float fadeOutDuration = 0.5f;
  #endregion

  /// <summary>
  /// canvasGroup is set only here, so a fade asked for before Start would fail.
  /// </summary>
  private void Start() {
    canvasGroup = GetComponent<CanvasGroup>();
  }

  /// <summary>
  /// FadeOutアニメを再生します。
  /// </summary>
  public void PlayFadeTweenAnimation() {
    canvasGroup.DOFade(0, fadeOutDuration).SetEase(Ease.OutSine);
  }
}
