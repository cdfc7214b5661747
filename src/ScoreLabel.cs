/*
 * Adds one point per call, caps the score at 999, raises SaveManager.bestScore when the score
 * meets or passes it, and shows the score in the Text.
 */
using SaveManagement;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スコアラベルクラス
/// </summary>
public class ScoreLabel : MonoBehaviour {

  #region プロパティ
  private Text scoreLabel;
  [System.NonSerialized]
  public int currentScore;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    scoreLabel = GetComponent<Text>();
  }

  /// <summary>
  /// スコアUI更新
  /// </summary>
  public void UpdateScoreLabel() {
    this.currentScore++;
    // The cap keeps the score at three digits; once it is at 999, further calls leave it there.
    if(currentScore >= 999) {
      currentScore = 999;
    }

    if (currentScore >= SaveManager.bestScore) {
      SaveManager.bestScore = currentScore;
    }

    scoreLabel.text = currentScore.ToString();
  }
}
