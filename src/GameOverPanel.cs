/*
 * Runs the game-over screen. On start it hides the panel, adds one to the game-over count, saves,
 * and fades the panel in after a delay. When that fade finishes, it starts the three count-up
 * texts and fades the menu items in one after another. Only then does it make the panel
 * interactable.
 */
using UniRx;
using UnityEngine;
using DG.Tweening;
using SaveManagement;
using System.Collections.Generic;

/// <summary>
/// ゲームオーバーパネルクラス
/// </summary>
public class GameOverPanel : MonoBehaviour {  
  #region インスペクタで調整する値
  [Header("【 テキスト群 】")]

  [SerializeField, Tooltip("ベストスコアTextを指定します。")]
  private TextCountUp bestScoreText;

  [SerializeField, Tooltip("アイテムゲットカウントTextを指定します。")]
  private TextCountUp itemGetText;

  [SerializeField, Tooltip("プレイカウントTextを指定します。")]
  private TextCountUp playCountText;

  [Space(10)]
  [Header("【 広告パネル 】")]
  private CanvasGroup canvasGroup;

  [Space(10)]
  [Header("【 アニメーションパラメータ 】")]

  [SerializeField, Tooltip("アニメ開始までの待機時間を指定します。")]
  private float fadeAnimeDelay = 1f;

  [SerializeField, Tooltip("アニメの実行時間を指定します。")]
  private float fadeAnimeDuration = 0.5f;

  [Space(10)]
  [Header("【 メニューアイテム 】")]

  [SerializeField, Tooltip("メニューアイテムを指定します。")]
  private List<GameOverMenuItem> gameOverMenuItemList = new List<GameOverMenuItem>();
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    canvasGroup = GetComponent<CanvasGroup>();
    // The panel stays non-interactable until the fade-in completes, so its child controls do not
    // respond while it is hidden.
    canvasGroup.interactable = false;
    canvasGroup.alpha = 0;
    SaveManager.gameOverCount++;
    SaveManager.Save();
    PlayFadeTweenAnimation();
  }

  #region 各種アニメ
  private void PlayFadeTweenAnimation() {
    canvasGroup.DOFade(1, fadeAnimeDuration).SetEase(Ease.InOutSine).SetDelay(fadeAnimeDelay).OnComplete(() => {
      bestScoreText.CountUpStart();
      itemGetText.CountUpStart();
      playCountText.CountUpStart();
      PlayFadeInTweenAnimationForMenuItem();
      canvasGroup.interactable = true;
    });
  }

  private void PlayFadeInTweenAnimationForMenuItem() {
    // Each item's list index sets its delay, so the inspector order is the order in which the
    // items appear.
    for (int i = 0; i < gameOverMenuItemList.Count; i++) {
      gameOverMenuItemList[i].PlayFadeInTweenAnimation(i);
    }
  }
  #endregion

}
