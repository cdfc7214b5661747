/*
 * Starts a gacha roulette draw when clicked, as long as the saved item count reaches consumeValue.
 * The button and its cost text are tinted dark grey while the count is short and white otherwise.
 * A draw hides the start, back, banner and attention UI, spends items through CurrentItemGetCount
 * and plays a sound. Half a second later it moves the gacha Spine animation onto its own sorting
 * layer, with a white-out fade and two staggered sounds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;
using Spine.Unity;

public class RouletteStartButton : RxButtonBase
{
    [SerializeField]
    private CurrentItemGetCountText currentItemGetCount;
    [SerializeField]
    private int consumeValue;
    [SerializeField]
    private BackToMainButton backButton;
    [SerializeField]
    private Text attentionText;
    [System.NonSerialized]
    public bool isDone = false;
    [SerializeField]
    private GameObject getCharacterObjects;
    [SerializeField]
    private GameObject getText;
    [SerializeField]
    private GameObject bannarImage;
    [SerializeField]
    private Text consumeValueText;
    private Image image;
    [SerializeField]
    private WhiteOutSpriteAnim whiteOut;
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private SkeletonAnimation gachaAnimation;
    [SerializeField]
    private MeshRenderer gachaMesh;
    /// <summary>
    /// This stays false until the first draw, so InitializeGacha is skipped then and runs before
    /// every later draw.
    /// </summary>
    public bool needToInitialize = false;
    [SerializeField]
    private AudioSource gachaSoundA;
    [SerializeField]
    private AudioSource gachaSoundB;
    [SerializeField]
    private AudioSource uselessSound;
    // Use this for initialization
    protected override void OnStart()
    {
        image = GetComponent<Image>();
        // Two enable streams with opposite filters mean exactly one of them recolors on each
        // enable, so the tint is checked again each time the button is shown after a draw.
        this.OnEnableAsObservable()
            .Where((unit) => SaveManagement.SaveManager.getItemCount < consumeValue)
            .Subscribe((unit) =>
            {
                Color color = new Color(0.2f, 0.2f, 0.2f, 1f);
                image.color = color;
                consumeValueText.color = color;
                return;
            });

        this.OnEnableAsObservable()
            .Where((unit) => SaveManagement.SaveManager.getItemCount >= consumeValue)
            .Subscribe((unit) =>
            {
                Color color = new Color(1f, 1f, 1f, 1f);
                image.color = color;
                consumeValueText.color = color;
                return;
            });

        // OnStart runs from the base Start, after the first OnEnable has already passed, so the
        // current count is applied here directly.
        var color = Color.white;

        if (SaveManagement.SaveManager.getItemCount < consumeValue)
        {
            color = new Color(0.2f, 0.2f, 0.2f, 1f);
        }
        else
        {
            color = new Color(1f, 1f, 1f, 1f);
        }

        image.color = color;
        consumeValueText.color = color;
    }

    protected override void OnPointerClick(PointerEventData pointerEventData)
    {
        // With too few items the click only plays uselessSound, and nothing is spent.
        if (SaveManagement.SaveManager.getItemCount < consumeValue)
        {
            uselessSound.Play();
            return;
        }

        if (needToInitialize)
        {
            InitializeGacha();
        }

        needToInitialize = true;

        consumeValueText.gameObject.SetActive(false);
        getCharacterObjects.SetActive(false);
        this.gameObject.SetActive(false);
        // Setting isActive to false also stops RxButtonBase from forwarding more pointer events to
        // this button.
        isActive = false;
        backButton.isActive = false;
        backButton.gameObject.SetActive(false);
        attentionText.gameObject.SetActive(false);
        currentItemGetCount.ConsumptionItemCount();
        bannarImage.SetActive(false);
        audioSource.Play();

        // After 0.5 s the gacha mesh moves to RouletteLayer and plays gacha_animation once,
        // without looping, on track 0. The two sounds then start 0.1 s and 0.7 s later.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            gachaMesh.sortingLayerName = "RouletteLayer";
            gachaAnimation.state.SetAnimation(0, "gacha_animation", false);
            whiteOut.PlayfadeInAnimation();
            gachaSoundA.PlayDelayed(0.1f);
            gachaSoundB.PlayDelayed(0.7f);
        });
    }

    /// <summary>
    /// Undoes the previous draw's display by hiding the result objects and text and putting the
    /// gacha mesh back on the Default layer.
    /// </summary>
    protected void InitializeGacha()
    {
        getCharacterObjects.SetActive(false);
        gachaMesh.sortingLayerName = "Default";
        getText.SetActive(false);
    }
}
