/*
 * Puts the select cursor over the icon of the saved character type, waiting until the end of the
 * frame before it reads the icon position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;

public class CharacterSelectCursor : MonoBehaviour
{
	private RectTransform rectTransform;
	private Image image;
	[SerializeField]
	private List<RectTransform> iconRectTransformList = new List<RectTransform>();
	void Awake()
	{
		rectTransform = GetComponent<RectTransform>();
		image = GetComponent<Image>();
	}

	public void InitializeForCursor()
	{
		// The cursor stays hidden during the wait, so it is never seen at its old spot.
		image.enabled = false;
		StartCoroutine(Change());
	}

	IEnumerator Change()
	{
		yield return new WaitForEndOfFrame();
		// This list is indexed by selectedCharacterType, so its order must match the icon indices.
		rectTransform.position = iconRectTransformList[SaveManagement.SaveManager.selectedCharacterType].position;
		image.enabled = true;
	}

}
