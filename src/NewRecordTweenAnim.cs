/*
 * Pulses a Text's alpha from start: it fades toward endValue, and the infinite Yoyo loop (-1)
 * plays the fade back and forth forever.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新記録のTweenアニメーションクラス
/// </summary>
public class NewRecordTweenAnim : MonoBehaviour {

  #region インスペクタで調整する値
  /// <summary>
  /// The duration covers one leg of the yoyo; with 0.5, one fade out and back takes 1 s.
  /// </summary>
  [SerializeField]
  private float duration;

  [SerializeField]
  private float endValue;
  #endregion

  #region プロパティ
  private Text text;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    text = GetComponent<Text>();
    PlayFadeTweenAnimation();
  }

  /// <summary>
  /// フェードアウトアニメTween
  /// </summary>
  private void PlayFadeTweenAnimation() {
    text.DOFade(endValue, duration).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
  }
}
