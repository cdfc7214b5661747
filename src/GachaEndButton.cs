/*
 * Button that returns the gacha screen to its pre-draw state when pressed. It re-shows the cost,
 * notice, banner and fire objects, hides the obtained-character results, resets the fire ring,
 * re-enables the back button and then hides itself. isActive follows this object's enabled state.
 */
using UnityEngine;
using UniRx;
using UnityEngine.EventSystems;
using UniRx.Triggers;
using TMPro;
using SaveManagement;
using DG.Tweening;
using UnityEngine.UI;



/// <summary>
/// ガチャ画面用ボタン（おかえりボタンのスクリプトベースに作成）
/// </summary>

public class GachaEndButton : RxButtonBase
{
    [SerializeField]
    private BackToMainButton backButton;
    [SerializeField]
    private GameObject consumeValueText;
    [SerializeField]
    private Text attentionText;
    [SerializeField]
    private GachaFireRingAnimation fireOrb;
    [SerializeField]
    private GameObject getCharacterObjects;
    [SerializeField]
    private GameObject getText;
    [SerializeField]
    private GameObject fireAnimation;
    [SerializeField]
    private GameObject bannarImage;

    protected override void OnStart()
    {

    }

    private void OnEnable()
    {
        isActive = true;
    }

    private void OnDisable()
    {
        isActive = false;
    }

    protected override void OnPointerDown(PointerEventData pointerEventData)
    {
        InitializeGacha();
    }


    private void InitializeGacha()
    {
        attentionText.gameObject.SetActive(true);
        consumeValueText.SetActive(true);
        bannarImage.SetActive(true);
        // Kills the running ring tween and collapses the ring to zero x and y scale, so the next
        // draw grows it from nothing.
        fireOrb.Reset();
        getCharacterObjects.SetActive(false);
        getText.SetActive(false);
        fireAnimation.SetActive(true);


        backButton.isActive = true;
        backButton.gameObject.SetActive(true);
        bannarImage.SetActive(true);

        // Deactivating this object runs OnDisable, which sets isActive to false until the button
        // is shown again.
        gameObject.SetActive(false);

    }
}
