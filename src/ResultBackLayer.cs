/*
 * Fades this object's SpriteRenderer to endValue alpha once, on start. It waits delay seconds
 * first and takes duration seconds for the fade.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// リザルト背景レイヤークラス
/// </summary>
public class ResultBackLayer : MonoBehaviour {
  [SerializeField]
  private float duration;

  [SerializeField]
  private float endValue;

  [SerializeField]
  private float delay;

  #region プロパティ
  private SpriteRenderer spriteRenderer;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    spriteRenderer = GetComponent<SpriteRenderer>();
    spriteRenderer.DOFade(endValue, duration).SetEase(Ease.OutSine).SetDelay(delay);
  }
}
