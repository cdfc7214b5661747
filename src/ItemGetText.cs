/*
 * Shows a floating pickup label at the player's screen position. Each call places the text over
 * the player, then either restores or swaps its text and colours. It then moves the label up 200
 * units while fading it out over one second. Start records the original text and colours so a
 * normal pickup can restore them after a high-score pickup has changed them. Only the latest
 * sequence is kept running.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ItemGetText : MonoBehaviour {
  #region プロパティ
  private RectTransform rectTransform;
  private Outline outline;
  private Text text;
  private string normalText;
  private Color normalColor;
  private Color normalOutlineColor;
  private Sequence currentSequence;
  #endregion

  #region インスペクタで調整する値
  [Header("【 Canvas RectTransform 】")]

  [SerializeField, Tooltip("CanvasのRectTransformを指定します。")]
  private RectTransform canvasRect;

  [Space(10)]
  [Header("【 プレイヤー 】")]

  [SerializeField, Tooltip("プレイヤーコントローラを指定します。")]
  private PlayerController player;

  [Space(10)]
  [Header("【 スコアラベル 】")]

  [SerializeField, Tooltip("スコアラベルを指定します。")]
  private ScoreLabel scoreLabel;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    rectTransform = GetComponent<RectTransform>();
    text = GetComponent<Text>();
    outline = GetComponent<Outline>();
    normalText = text.text;
    normalColor = text.color;
    normalOutlineColor = outline.effectColor;
  }

  /// <summary>
  /// 移動とフェードアウトTweenSequence
  /// </summary>
  /// <param name="scoreType">スコアの種類(0:通常、1:ハイスコア)</param>
  public void PlayMoveAndFadeTweenSequence(int scoreType) {
    // Type 1 swaps in the magenta "+2" look; any other value restores the values captured in
    // Start.
    if(scoreType == 1) {
      ChangeText();
    } else {
      text.text = normalText;
      text.color = normalColor;
      outline.effectColor = normalOutlineColor;
    }
    float duration = 1f;
    // Viewport coordinates run from 0 to 1. Scaling by the canvas size and subtracting half gives
    // a position measured from the canvas centre: viewport x 0.75 on an 800-wide canvas gives 600
    // − 400 = 200.
    var vec = Camera.main.WorldToViewportPoint(player.transform.position);
    var pos = new Vector2(vec.x * canvasRect.sizeDelta.x - canvasRect.sizeDelta.x * 0.5f,
                          vec.y * canvasRect.sizeDelta.y - canvasRect.sizeDelta.y * 0.5f);
    rectTransform.anchoredPosition = pos;
    // Alpha goes back to 1 because the previous sequence leaves the text faded to 0. A normal
    // pickup puts back the text and colour that ChangeText replaced.
    text.color = new Color(text.color.r, text.color.g, text.color.b, 1f);

    // Killing the earlier sequence keeps a previous pickup's move and fade from fighting the new
    // one over the same RectTransform and Text.
    if(currentSequence != null) {
      currentSequence.Kill();
    }
    var seq = DOTween.Sequence();
    currentSequence = seq;
    // SetRelative makes 200 an upward offset from the position just set, and Join runs the fade
    // alongside the move over the same duration.
    seq.Append(rectTransform.DOLocalMoveY(200, duration).SetRelative().SetEase(Ease.Linear));
    seq.Join(text.DOFade(0f, duration).SetEase(Ease.Linear));
  }
  private void ChangeText() {
    text.text = "+2";
    text.color = Color.magenta;
    outline.effectColor = Color.magenta;
  }
}
