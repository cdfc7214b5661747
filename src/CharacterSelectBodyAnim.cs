/*
 * Fades a Spine skeleton out and swaps its skin through SelectedBody while it is fully
 * transparent, then fades it back in.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class CharacterSelectBodyAnim : MonoBehaviour
{
	private SkeletonAnimation skeletonAnim;
	[SerializeField]
	private float duration;
	private SelectedBody selectedBody;
	void Start()
	{
		skeletonAnim = GetComponent<SkeletonAnimation>();
		selectedBody = GetComponent<SelectedBody>();
	}

	public void PlayFadeAnimAndChangeSkin(int index)
	{
		// The skin swap runs in the first tween's OnComplete, so it happens at alpha 0; with
		// duration 0.3 the whole change takes 0.6 s.
		Sequence sequence = DOTween.Sequence();
		sequence
			.Append(DOTween.To(() => skeletonAnim.skeleton.A, (alpha) => skeletonAnim.skeleton.A = alpha, 0f, duration)
				.SetEase(Ease.Linear)
				.OnComplete(() =>
				{
					selectedBody.ChangeSkin(index);
				}));
		sequence
			.Append(DOTween.To(() => skeletonAnim.skeleton.A, (alpha) => skeletonAnim.skeleton.A = alpha, 1f, duration)
				.SetEase(Ease.Linear));
	}
}
