/*
 * Opens the character select screen when clicked. It hides the input panel, this button and the
 * roulette button, fades in the select canvas, refreshes each icon's locked or unlocked look, and
 * sets the cursor, face, body and name from the saved selected character type. It builds on
 * RxButtonBase, so clicks only arrive while isActive is true.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;

public class CharacterSelectButton : RxButtonBase
{
    private Image image;
    [SerializeField]
    private GameObject inputPanel;
    [SerializeField]
    private GameObject rouletteButton;
    [SerializeField]
    private TransitionFade characterSelectCanvas;
    [SerializeField]
    private GameObject contents;
    private List<CharacterSelectIcon> characterSelectIconList;
    [SerializeField]
    private GameObject characterSelectOthers;
    [SerializeField]
    private CharacterSelectCursor cursor;
    [SerializeField]
    private SelectedFace selectedFace;
    [SerializeField]
    private SelectedBody selectedBody;
    [SerializeField]
    private Text characterNameText;
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private List<string> nameList = new List<string>();
    // Use this for initialization
    protected override void OnStart()
    {
        image = GetComponent<Image>();
        // Icons are gathered once from contents' children in hierarchy order, and the click loop
        // needs at least 20 of them.
        characterSelectIconList = contents.GetComponentsInChildren<CharacterSelectIcon>().ToList();
    }

    protected override void OnPointerClick(PointerEventData pointerEventData)
    {
        inputPanel.SetActive(false);
        this.gameObject.SetActive(false);
        rouletteButton.SetActive(false);
        characterSelectCanvas.gameObject.SetActive(true);
        characterSelectCanvas.FadeInStart();
        // Refreshing here makes each icon reflect the current characterGetList, not the one read
        // in its own Start.
        for (int i = 0; i < 20; i++)
        {
            characterSelectIconList[i].ShowOrHide();
        }
        characterSelectOthers.SetActive(true);
        cursor.InitializeForCursor();
        selectedFace.ChangeFace(SaveManagement.SaveManager.selectedCharacterType);
        selectedBody.ChangeSkin(SaveManagement.SaveManager.selectedCharacterType);
        // selectedCharacterType indexes nameList directly, so nameList needs an entry for every
        // type that can be saved.
        characterNameText.text = nameList[SaveManagement.SaveManager.selectedCharacterType];
        audioSource.Play();
    }

    /// <summary>
    /// raycastTarget false stops pointer hits, isActive false stops the base class forwarding
    /// events, and the image fades to transparent over one second.
    /// </summary>
    public void PlayFadeOutAnimation()
    {
        image.raycastTarget = false;
        isActive = false;
        image
            .DOFade(0f, 1f)
            .SetEase(Ease.Linear);
    }
}
