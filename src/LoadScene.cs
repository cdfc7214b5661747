/*
 * Loading screen that on Start loads the MainStage scene asynchronously with activation held back.
 * It shows the progress as text and a fill bar each frame, then shows a completion message and
 * activates the scene one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// シーン遷移時のローディング画面用
/// </summary>

public class LoadScene : MonoBehaviour
{
    [SerializeField] private Image progressImage;             // プログレスバー
    [SerializeField] private Text progressText;               // プログレステキスト

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadSceneAsync());
    }

    // シーンの非同期読み込みを行うコルーチン
    IEnumerator LoadSceneAsync()
    {
        AsyncOperation async = SceneManager.LoadSceneAsync("MainStage");

        // 読み込みが完了してもすぐに遷移しない設定
        async.allowSceneActivation = false;

        // 読み込み完了までループ
        while (async.progress < 0.9f)
        {
            // While activation is held, progress stops at 0.9, which ends this loop; 0.45 shows as
            // "45%" with a half-filled bar.
            Debug.Log("進捗率" + async.progress);
            progressText.text = (async.progress * 100f).ToString("F0") + "%";   // プログレステキスト更新
            progressImage.fillAmount = async.progress;   // プログレスバー更新

            yield return new WaitForEndOfFrame();       // 一旦待機、次のフレームを再開位置とする
        }
        Debug.Log("シーン読み込み完了");
        // 完了したらテキストの表示を変更してシーンの遷移を許可
        progressText.text = "ロード完了！";
        // Set to full by hand because progress does not pass 0.9 before activation.
        progressImage.fillAmount = 1f;

        yield return new WaitForSeconds(1f);
        async.allowSceneActivation = true;
    }
}
