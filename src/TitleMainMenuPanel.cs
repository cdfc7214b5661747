/*
 * Wires the title menu buttons. Play loads scene 1, character select loads scene 3, config has an
 * empty handler, and quit shows the quit confirmation panel. All subscriptions are made once in
 * Start, and the scene numbers are build settings indices.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class TitleMainMenuPanel : MonoBehaviour
{
    [Header("【 ボタン群 】")]
    [SerializeField, Tooltip("ゲーム開始のボタンを指定します。")] Button gamePlayButton;
    [SerializeField, Tooltip("キャラクターセレクトボタンを指定します。")] Button characterSelectButton;
    [SerializeField, Tooltip("コンフィグボタンを指定します。")] Button configButton;
    [SerializeField, Tooltip("終了ボタンを指定します。")] Button quitButton;


    /// <summary>
    /// The quit button only ever shows this panel, and clicks are filtered out while it is already
    /// active, so repeated presses change nothing.
    /// </summary>
    [Space(10f), Header("アプリ終了確認パネル")]
    [SerializeField] GameObject appQuitComfirmationPanel;

	void Start()
    {
        // ゲーム開始ボタンが押されたら
        gamePlayButton.OnClickAsObservable()
            .Subscribe(_ =>
            {
                // プレイ画面に移動する
                UnityEngine.SceneManagement.SceneManager.LoadScene(1);
            });

        // キャラクターセレクトボタンが押されたら
        characterSelectButton.OnClickAsObservable()
            .Subscribe(_ =>
            {
                // キャラクターセレクト画面に移動する
                UnityEngine.SceneManagement.SceneManager.LoadScene(3);
            });

        // コンフィグボタンが押されたら
        configButton.OnClickAsObservable()
            .Subscribe(_ =>
            {

            });

        // 終了ボタンが押されたら
        quitButton.OnClickAsObservable()
            .Where(_ => !appQuitComfirmationPanel.activeSelf)
            .Subscribe(_ =>
            {
                // 確認パネルが表示されていなければ
                appQuitComfirmationPanel.SetActive(true);
            });
	}
}
