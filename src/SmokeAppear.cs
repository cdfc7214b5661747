/*
 * Plays a one-shot smoke Spine animation at quarter opacity together with a sound effect, and
 * shows the game over panel once the animation completes.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class SmokeAppear : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;

    bool isDone;

    [Header("【 ゲームオーバーパネル 】")]
    [SerializeField, Tooltip("ゲームオーバー時に表示するパネルを指定します。")] GameOverPanel gameOverPanel;

    [SerializeField] AudioSource smokeSE;

    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        // The Complete handler is subscribed before SetAnimation, so the finish of this track is
        // caught.
        skeletonAnimation.state.Complete += OnCompleteSpineAnim;

        skeletonAnimation.skeleton.A = 0.25f;
        skeletonAnimation.state.SetAnimation(2, "animation", false);

        smokeSE.Play();
    }

    void OnCompleteSpineAnim(TrackEntry track)
    {
        // isDone guards against Complete firing again, so the panel is activated only the first
        // time.
        if (isDone) return;

        gameOverPanel.gameObject.SetActive(true);

        isDone = true;
    }
}
