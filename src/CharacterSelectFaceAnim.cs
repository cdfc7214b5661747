/*
 * Fades a SpriteRenderer to transparent, swaps the face through SelectedFace, then fades it back
 * in, in the same way CharacterSelectBodyAnim handles the body.
 */
using UnityEngine;
using DG.Tweening;

public class CharacterSelectFaceAnim : MonoBehaviour
{
	private SpriteRenderer spriteRenderer;
	[SerializeField]
	private float duration;
	private SelectedFace selectedFace;
	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		selectedFace = GetComponent<SelectedFace>();
	}

	public void PlayFadeAnimAndChangeFace(int index)
	{
		Sequence sequence = DOTween.Sequence();
		sequence
			.Append(spriteRenderer.DOFade(0f, duration)
				.SetEase(Ease.Linear)
				.OnComplete(() =>
				{
					// This runs at zero alpha, so the face swap itself is not seen.
					selectedFace.ChangeFace(index);
				}));
		sequence
			.Append(spriteRenderer.DOFade(1f, duration)
				.SetEase(Ease.Linear));
	}
}
