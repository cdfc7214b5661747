/*
 * When its Button is clicked, stops the child blink animation and plays the child scale-out
 * animation, both found in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class StartButton : MonoBehaviour
{
    // ボタン
    Button button;

    // 消すときのScale
    ScaleOutAnimation scaleOutAnimation;

    // 点滅させるアニメーション
    BlinkAnimation blinkAnimation;

    void Start()
    {
        button = GetComponent<Button>();
        // GetComponentInChildren also searches this object itself and gives null when no match
        // exists.
        scaleOutAnimation = GetComponentInChildren<ScaleOutAnimation>();
        blinkAnimation = GetComponentInChildren<BlinkAnimation>();

        button.OnClickAsObservable()
            .Subscribe(_ =>
            {
                // 点滅とめる
                blinkAnimation.Stop();

                // アニメーションする
                scaleOutAnimation.Play();
            });
    }
}
