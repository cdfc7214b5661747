/*
 * Opens the roulette screen when clicked. It hides the input panel, itself and the
 * character-select button, then activates and fades in the roulette canvas and background. It also
 * resets the banner, texts, sorting layer and item count, then plays a sound. PlayFadeOutAnimation
 * separately stops raycasts and clears isActive, then fades the image out over one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// ルーレットボタンクラス
/// </summary>
public class RouletteButton : RxButtonBase {
  private Image image;

  [SerializeField]
  private GameObject inputPanel;

  [SerializeField]
  private GameObject charaSelectButton;

  #region ルーレット画面
  [SerializeField]
  private TransitionFade rouletteCanvas;
  #endregion

  [SerializeField]
  private GameObject gachaPerformance;

  [SerializeField]
  private CurrentItemGetCountText currentItemGetCountText;

  [SerializeField]
  private MeshRenderer gachaRenderer;

  [SerializeField]
  private GameObject gachaBannar;

  [SerializeField]
  private GameObject getText;

  [SerializeField]
  private GachaAttensionText attensionText;

  [SerializeField]
  private AudioSource audioSource;

  [SerializeField]
  private TransitionFade backGround;


  protected override void OnStart() {
    // image is only set here, so PlayFadeOutAnimation depends on OnStart having run.
    image = GetComponent<Image>();
  }

  protected override void OnPointerClick(PointerEventData pointerEventData) {
    inputPanel.SetActive(false);
    gameObject.SetActive(false);
    charaSelectButton.SetActive(false);
    // The roulette canvas object is activated before FadeInStart is called on it.
    rouletteCanvas.gameObject.SetActive(true);
    gachaPerformance.SetActive(true);
    rouletteCanvas.FadeInStart();
    backGround.FadeInStart();
    gachaBannar.SetActive(true);
    getText.SetActive(false);
    attensionText.gameObject.SetActive(true);
    attensionText.SwitchContinueText(false);
    gachaRenderer.sortingLayerName = "Default";
    currentItemGetCountText.ResetCurrentItemGetText();
    audioSource.Play();
  }

  /// <summary>
  /// ルーレットボタンのフェードアウトアニメーション
  /// </summary>
  public void PlayFadeOutAnimation() {
    // Turning off raycastTarget stops the image from receiving pointer events while it fades.
    image.raycastTarget = false;
    isActive = false;
    image.DOFade(0, 1).SetEase(Ease.Linear);
  }
}
