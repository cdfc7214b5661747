/*
 * Shows the value published by FPSCounter.Current in the attached Text as "FPS : n". AddTo ties
 * the subscription to this GameObject, and the null check skips updates when no Text was found.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class DebugFPSLabel : MonoBehaviour
{
    Text text;

    private void Start()
    {
        text = GetComponent<Text>();

        FPSCounter.Current.Subscribe(fps => {
            if (text != null) {
                text.text = "FPS : " + fps.ToString();
            }
        }).AddTo(gameObject);
    }
}
