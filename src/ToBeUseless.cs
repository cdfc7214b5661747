/*
 * Runs the game-over sequence when the character dies. OnDead does nothing before play starts or
 * while invincible. On the first death it fades out the UI, light circle and bottom wave, stops
 * the jump effects, hides the pause button, input panel and face, and shows the wood and black
 * layer. One second later it shows the smoke and stops all three BGM tracks. Each accepted call
 * then marks the controller dead and freezes the body's motion.
 */
using UnityEngine;
using DG.Tweening;

public class ToBeUseless : CharacterAbility
{
    [Header("【 ゲームオーバー煙 】")]
    [SerializeField, Tooltip("ゲームオーバー時に表示する煙オブジェクトを指定します。")] GameObject smokeObject;

    [SerializeField]GameObject elasedWood;

    [SerializeField] GameObject blackLayer;

    [Space(10)]
    [Header("【 メインUIパネル 】")]
    [SerializeField,Tooltip("メインUIパネルを指定します。")] MainUIPanel mainUIPanel;
    [SerializeField, Tooltip("BackUserInterfaceを指定します。")] BackUserInterfaceCanvas backUICanvas;
    [SerializeField,Tooltip("メインUIのスコアTextを指定します。")] ScoreLabel currentScoreText;

    [SerializeField] AudioSource mainBGM;
    [SerializeField] AudioSource rainBGM;
    [SerializeField] AudioSource invincibleBGM;

    HorizontalMove horizontalMove;

    [Space(10)]
    [Header("【 死亡 】")]
    [SerializeField,Tooltip("自機のやられ画像を表示します。")] Sprite uselessSprite;

    [Header("【 ライト サークル 】")]
    [SerializeField,Tooltip("自機が消滅する時に一緒に消えるライトサークルアニメを指定します。")] LightCircleFadeAnimation lightCircleAnim;


    [Header("【水たまり】")]
    [SerializeField,Tooltip("下の水たまりを指定します。")] BottomWave bottomWave;

    [Header("【入力パネル】")]
    [SerializeField,Tooltip("入力パネルを指定します。")] GameObject inputPanel;

    Jumping jumping;

    [SerializeField] PauseButton pauseButton;

    [SerializeField]GameObject face;

    [Space(10)]
    [Header("【 フェードアウトアニメ 】")]
    [SerializeField,Tooltip("フェードアウトのアニメ時間を変更します。"),Range(0.01f,2)] float fadeAnimationTime = 1.5f;
    [SerializeField,Tooltip("フェードアウトが開始されるまでの待機時間を変更します。"), Range(0.01f, 2)] float fadeAnimationDelay = 1f;

    protected override void OnStart()
    {
        horizontalMove = GetComponent<HorizontalMove>();

        jumping = GetComponent<Jumping>();
    }

    public void OnDead()
    {
        if (!controller.isActive) {
            return;
        }
        if (controller.isInvisible) {
            return;
        }

        // The isDead guard keeps the one-time effects from repeating when CharacterCollision calls
        // OnDead again for the bottom water.
        if(!controller.isDead) {

            DOVirtual.DelayedCall(1, () =>
            {
                smokeObject.SetActive(true);
                mainBGM.Stop();
                rainBGM.Stop();
                invincibleBGM.Stop();
            });

            backUICanvas.PlayFadeOutTweenAnimation();
            mainUIPanel.PlayFadeOutTweenAnimation();
            // This also destroys the jump-effect parent, so its effects vanish with the character.
            jumping.StopCoroutineForJumpFx();
            lightCircleAnim.PlayFadeOutAndScaleAnimation();
            bottomWave.PlayTweenAnimationForSpriteRenderer(fadeAnimationTime, fadeAnimationDelay);
            pauseButton.gameObject.SetActive(false);
            inputPanel.SetActive(false);
            face.SetActive(false);
            elasedWood.SetActive(true);
            blackLayer.SetActive(true);
        }

        // These steps run on every accepted call. With no gravity and zero vertical velocity the
        // body hangs in place, and because speed is zero, HorizontalMove sets the X velocity to 0
        // on its next update.
        controller.isDead = true;
        rb2d.gravityScale = 0;
        horizontalMove.horizontalMoveSpeed = 0;
        rb2d.velocity = new Vector2(rb2d.velocity.x, 0);
    }
}
