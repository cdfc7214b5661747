/*
 * One selectable character icon in the select grid. It shows an unlocked or locked sprite based on
 * the saved characterGetList. A click moves the shared cursor onto it, shows its count and name,
 * saves its index as the selected character, and starts the face, body and skin changes on the
 * referenced components. Index 0 is always shown as unlocked, and the cursor starts on it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;

public class CharacterSelectIcon : MonoBehaviour
{
	[SerializeField]
	private int index;
	[SerializeField]
	private RectTransform cursorRectTransform;
	private RectTransform rectTransform;
	private Button button;
	private Image image;
	[SerializeField]
	private Sprite trueSprite;
	[SerializeField]
	private List<Sprite> enableSpriteList = new List<Sprite>();
	private Text cursorText;
	[SerializeField]
	private Text characterNameText;
	[SerializeField]
	private string characterName;
	[SerializeField]
	private FaceAnimation faceAnimation;
	[SerializeField]
	private FireController fireController;
	[SerializeField]
	private SkinChanger skinChanger;
	[SerializeField]
	private SkinChanger takibiSkin;
	[SerializeField]
	private CharacterSelectBodyAnim characterSelectAnim;
	[SerializeField]
	private CharacterSelectFaceAnim characterSelectfaceAnim;
	[SerializeField]
	private AudioSource audioSource;
	/// <summary>
	/// Components are cached in Awake so that ShowOrHide works when it is called from outside
	/// before this icon's Start.
	/// </summary>
	void Awake()
	{
		rectTransform = GetComponent<RectTransform>();
		button = GetComponent<Button>();
		image = GetComponent<Image>();
	}

	void Start()
	{
		cursorText = cursorRectTransform.gameObject.GetComponentInChildren<Text>();
		ShowOrHide();

		if (index == 0)
		{
			cursorRectTransform.position = rectTransform.position;

			// The cursor text shows this index's value from characterGetList, so a count of 3
			// becomes "3".
			cursorText.text = SaveManagement.SaveManager.characterGetList[index].ToString();
		}

		button
			.OnClickAsObservable()
			.Subscribe((_) =>
			{
				cursorRectTransform.position = rectTransform.position;
				cursorText.text = SaveManagement.SaveManager.characterGetList[index].ToString();
				characterNameText.text = characterName;

				// The choice is saved at once, before any of the fade animations start.
				SaveManagement.SaveManager.selectedCharacterType = index;
				SaveManagement.SaveManager.Save();
				faceAnimation.PlayIdleAnimation();
				fireController.ChangeSkin();
				characterSelectAnim.PlayFadeAnimAndChangeSkin(index);
				characterSelectfaceAnim.PlayFadeAnimAndChangeFace(index);
				skinChanger.ChangeSkinForIndex(index);
				takibiSkin.ChangeSkinForIndex(index);
				audioSource.Play();
			});
	}

	public void ShowOrHide()
	{

		// Index 0 skips the lookup: it always gets trueSprite at 0.8 scale, and its button's
		// interactable state is left as it is.
		if (index == 0)
		{
			rectTransform.localScale = Vector3.one * 0.8f;
			image.sprite = trueSprite;
			image.SetNativeSize();
			return;
		}

		// A count of 0 means locked. Even and odd indices get alternate sprites from
		// enableSpriteList, which needs at least two entries, and the button is disabled.
		if (SaveManagement.SaveManager.characterGetList[index] == 0)
		{
			if (index % 2 == 0)
			{
				image.sprite = enableSpriteList[0];
			}
			else
			{
				image.sprite = enableSpriteList[1];
			}
			image.SetNativeSize();
			button.interactable = false;
		}
		else
		{
			image.sprite = trueSprite;
			image.SetNativeSize();
			// Only unlocked icons are scaled to 0.8, while locked ones keep their current scale.
			rectTransform.localScale = Vector3.one * 0.8f;
			button.interactable = true;
		}

	}
}
