using UnityEngine;
using DG.Tweening;

/// <summary>
/// ルーレットパネルクラス
/// </summary>
public class RoulettePanel : MonoBehaviour {
  private CanvasGroup canvasGroup;

  [SerializeField, Tooltip("FadeOutアニメの再生時間を指定します。")]
  private float fadeOutDuration = 0.5f;

  private void Awake() {
    canvasGroup = GetComponent<CanvasGroup>();
  }

  /// <summary>
  /// Fades out after delay seconds and hides the panel when the fade ends.
  /// </summary>
  public void PlayFadeOutAnimation(float delay) {
    canvasGroup.DOFade(0, fadeOutDuration).SetEase(Ease.Linear).SetDelay(delay).OnComplete(() => {
      gameObject.SetActive(false);
    });
  }
}
