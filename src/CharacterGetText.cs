/*
 * Flashes or hides a UI Text by tweening or zeroing its alpha; Start caches the Text first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CharacterGetText : MonoBehaviour
{
    private Text text;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
    }

    //ドカンアニメーション
    public void PlayFadeTweenAnimation()
    {
        // Ten yoyo loops flash the text five times and end at its starting alpha.
        text.DOFade(1f, 0.15f).SetEase(Ease.Linear).SetLoops(count: 10, loopType: LoopType.Yoyo);
    }

    //ドカンアニメーションが見えないようにする
    public void initialize()
    {
        text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
    }
}
