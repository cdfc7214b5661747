/*
 * Saves game data, then starts loading the scene at the build index set in backSceneIndex whenever
 * the attached Button is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{
	private Button button;
	[SerializeField]
	private int backSceneIndex = -1;

	void Start()
	{
		button = GetComponent<Button>();

		button
			.OnClickAsObservable()
			.Subscribe((_) =>
			{
				SaveManagement.SaveManager.Save();
				// backSceneIndex is a build index, so its default of -1 has to be replaced in the
				// Inspector.
				SceneManager.LoadSceneAsync(backSceneIndex);
			});
	}
}
