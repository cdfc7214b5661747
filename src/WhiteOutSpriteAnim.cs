/*
 * Plays the gacha white-out: the sprite fades to fully opaque, then, while the screen is all
 * white, a character is drawn and the result objects are switched on before the sprite fades back
 * out. The drawn index picks both the character and its name, and only a character reported as new
 * gets the "get" text and its fade. Afterwards the continue notice, the roulette start button and
 * the end button are shown again, so the player can draw again or leave.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// ガチャのホワイトアウト演出
/// 真っ白になった時にキャラクターを抽選して結果を表示する
/// </summary>
public class WhiteOutSpriteAnim : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    [SerializeField] private float fadeInDuration = 1f;
    [SerializeField] private float fadeOutDuration = 1f;
    [SerializeField] private int characterCount = 20;

    [SerializeField] private GameObject getCharacterObjects;
    [SerializeField] private GachaGetCharacter gachaGetCharacter;
    [SerializeField] private GachaCharacterNameText characterNameText;
    [SerializeField] private CharacterGetText characterGetText;
    [SerializeField] private GachaAttensionText attensionText;
    [SerializeField] private RouletteStartButton rouletteStartButton;
    [SerializeField] private GachaEndButton gachaEndButton;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void PlayfadeInAnimation()
    {
        spriteRenderer.DOFade(1f, fadeInDuration).SetEase(Ease.Linear).OnComplete(() =>
        {
            // The result is set up before the fade-out starts, so it is revealed gradually as the
            // white clears.
            ShowResult();
            spriteRenderer.DOFade(0f, fadeOutDuration).SetEase(Ease.Linear);
        });
    }

    /// <summary>
    /// The result objects are shown first, so the character sprite and name are set up before
    /// they change.
    /// </summary>
    private void ShowResult()
    {
        getCharacterObjects.SetActive(true);

        // The integer Random.Range leaves out its maximum, so the default characterCount of 20
        // gives an index from 0 to 19.
        int index = Random.Range(0, characterCount);
        bool isNewCharacter = gachaGetCharacter.ChangeCharacter(index);
        characterNameText.NameChange(index);

        if (isNewCharacter)
        {
            characterGetText.gameObject.SetActive(true);
            characterGetText.PlayFadeTweenAnimation();
        }

        attensionText.gameObject.SetActive(true);
        attensionText.SwitchContinueText(true);
        rouletteStartButton.gameObject.SetActive(true);
        rouletteStartButton.isActive = true;
        gachaEndButton.gameObject.SetActive(true);
    }
}
