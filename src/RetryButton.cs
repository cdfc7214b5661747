/*
 * On click, plays a sound and starts loading the MainStage scene asynchronously, which replaces
 * the current scene once it has loaded.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// リトライボタンクラス
/// </summary>
public class RetryButton : RxButtonBase {
  [SerializeField]
  private AudioSource audioSource;

  protected override void OnPointerClick(PointerEventData pointerEventData) {
    audioSource.Play();
    UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("MainStage");
  }
}
