using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ゲームの初期化処理をする
/// ゲームループの外側で行う処理
/// </summary>
public static class GameInitializer
{
    /// <summary>
    /// [RuntimeInitializeOnLoadMethod]属性を付与したパブリックな静的メソッドは
    /// ゲームの起動時、シーンの読み込み後に１度限り自動で実行される
    /// </summary>

    [RuntimeInitializeOnLoadMethod]
    public static void Initialize()
    {
        // Caps the frame rate at 60 frames per second for the whole app; this is set once at
        // startup.
        Application.targetFrameRate = 60;
    }
}
