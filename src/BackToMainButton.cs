using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// メイン画面に戻るボタンクラス（キャラクターセレクト画面・ガチャ画面）
/// </summary>
public class BackToMainButton : RxButtonBase {

  protected override void OnPointerClick(PointerEventData pointerEventData) {
    // The main screen is brought back by loading MainStage afresh, as the retry button does.
    SaveManagement.SaveManager.Save();
    SceneManager.LoadSceneAsync("MainStage");
  }
}
