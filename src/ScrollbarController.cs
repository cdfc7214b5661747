/*
 * Every LateUpdate while the roulette canvas object is active, sets the scrollbar handle size to
 * 0.05. The check uses activeSelf, so it follows the object's own flag, not its parents'.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スクロールバーコントローラークラス
/// </summary>
public class ScrollbarController : MonoBehaviour {
  #region プロパティ
  private Scrollbar scrollbar;
  #endregion

  #region インスペクタ
  [SerializeField]
  private GameObject rouletteCanvas;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    scrollbar = GetComponent<Scrollbar>();
    this.LateUpdateAsObservable().Where(unit => rouletteCanvas.activeSelf)
      .Subscribe(unit => {
        scrollbar.size = 0.05f;
      });
  }
}
