/*
 * Handles the character's jumps and the hover shown before play starts. OnStart starts a looping
 * up-and-down tween and makes the body kinematic. The first VerticalMoving call switches into
 * play: it kills the hover, enables physics, counts a play, fades the start and selection UI, and
 * moves the renderers into the "Player" sorting layer. Each jump clears vertical and angular
 * velocity, adds an upward force, plays the tap animation and sound, and restarts a coroutine that
 * emits three flight effects. StopCoroutineForJumpFx is called from ToBeUseless on death.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class Jumping : CharacterAbility
{
    [Header("【 ジャンプの強さ 】")]
    [Range(100, 1000),Tooltip("ジャンプの強さを設定します。")] public float jumpStrength = 450;

    [Header("【 はばたきアニメーション 】")]
    [SerializeField,Tooltip("はばたきアニメの速度を指定します。")] float animationTime = 1.5f;

    [SerializeField,Tooltip("はばたきアニメの高さの移動量を指定します。")] float moveHeight = 0.75f;

    [Header("【 ジャンプエフェクト 】")]
    [SerializeField,Tooltip("発生するFXオブジェクトを指定します。")] GameObject flyingFx;

    [Space(10)]
    [Header("インターフェース群")]
    [SerializeField,Tooltip("メインUIパネルを指定します。")] MainUIPanel mainUIPanel;
    [SerializeField,Tooltip("BackUserInterfaceを指定します。")] BackUserInterfaceCanvas backUICanvas;
    [SerializeField,Tooltip("開始パネルを指定します。")] TouchToStartPanel touchToStartPanel;

    Sequence                currentPlayFlyingAnimation;
    Coroutine               currentPlayCoroutine;
    SpriteRenderer          lightSpriteRenderer;

    [SerializeField] CharacterSelectButton      characterSelectButton;
    [SerializeField] RouletteButton      rouletteButton;

    [SerializeField] Transform      fxParent;
    [SerializeField] AudioSource    jumpingSE;
    [SerializeField] FloatingLights floatingLights;
    [SerializeField] SpriteRenderer playerFaceMesh;

    protected override void OnStart()
    {
        PlayTweenStartFlyingAnimation();
        // Kinematic so gravity does not pull the body while the tween moves the transform during
        // the hover.
        rb2d.isKinematic = true;
        // The light must be the first child of this object.
        lightSpriteRenderer = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
    }

    public void VerticalMoving()
    {
        if(controller.isDead) {
            return;
        }

        if (controller.isPause) {
            return;
        }

        // isActive is false only before the first tap, so this setup block runs once per play.
        if(!controller.isActive)
        {
            controller.isActive = true;
            rb2d.isKinematic = false;

            // Kill(false) stops the hover where it is instead of snapping it to its end.
            currentPlayFlyingAnimation.Kill(false);
            SaveManagement.SaveManager.gamePlayCount++;

            // The saved play count is capped at 9999.
            if(SaveManagement.SaveManager.gamePlayCount >= 9999) {
                SaveManagement.SaveManager.gamePlayCount = 9999;
            }

            touchToStartPanel.PlayFadeTweenAnimation();
            backUICanvas.PlayFadeInTweenAnimation();
            mainUIPanel.PlayFadeInTweenAnimation();
            characterSelectButton.PlayFadeOutAnimation();
            rouletteButton.PlayFadeOutAnimation();
            floatingLights.PlayFadeOutAnimationForChildren();
            // Sorting order puts the light (-1) behind the body (0) and the face (1) in front of
            // it.
            meshRenderer.sortingLayerName = "Player";
            meshRenderer.sortingOrder = 0;
            playerFaceMesh.sortingLayerName = "Player";
            playerFaceMesh.sortingOrder = 1;
            lightSpriteRenderer.sortingLayerName = "Player";
            lightSpriteRenderer.sortingOrder = -1;
        }

        Jump();
    }

    private void Jump()
    {
        // Zeroing vertical velocity first makes every jump rise the same amount, whether the
        // character was falling fast or at rest.
        rb2d.velocity = new Vector2(rb2d.velocity.x, 0);
        rb2d.angularVelocity = 0;

        // ここで上方向へ力を加えることでジャンプを実現します
        rb2d.AddForce(Vector2.up * jumpStrength);

        // コルーチンストップ
        if (currentPlayCoroutine != null) {
            // Stopping the previous coroutine means a quick second tap cuts off any effects the
            // last jump had not yet spawned.
            StopCoroutine(currentPlayCoroutine);
        }

        // ジャンプアニメ再生
        PlayJumpingAnimation();

        // コルーチン再開
        currentPlayCoroutine = StartCoroutine(CreateFlyingFx());
    }

    public void highJump()
    {
        // Same steps as Jump but with 1.5 times the force, so the default 450 becomes 675.
        // CharacterCollision uses this when an invincible character hits the bottom water.
        rb2d.velocity = new Vector2(rb2d.velocity.x, 0);
        rb2d.angularVelocity = 0;

        // ここで上方向へ力を加えることでジャンプを実現します
        rb2d.AddForce(Vector2.up * jumpStrength * 1.5f);

        // コルーチンストップ
        if (currentPlayCoroutine != null)
        {
            StopCoroutine(currentPlayCoroutine);
        }

        // ジャンプアニメ再生
        PlayJumpingAnimation();

        // コルーチン再開
        currentPlayCoroutine = StartCoroutine(CreateFlyingFx());
    }

    private void PlayTweenStartFlyingAnimation()
    {
        // The hover loops "animation" on track 0; jumps use track 1.
        skeletonAnimation.state.SetAnimation(0, "animation", true);
        currentPlayFlyingAnimation = DOTween.Sequence();
        // Both moves are relative: up moveHeight with InSine, then back down linearly. Each cycle
        // ends where it began, with the defaults 0.75 units over 1.5 s per leg.
        currentPlayFlyingAnimation.Append(
        transform.DOMoveY(moveHeight, animationTime).SetEase(Ease.InSine).SetRelative().OnStart(() => { }));

        currentPlayFlyingAnimation.Append(
            transform.DOMoveY(-moveHeight, animationTime).SetEase(Ease.Linear).SetRelative()
        );

        // Loops without end until VerticalMoving kills it.
        currentPlayFlyingAnimation.SetLoops(-1, LoopType.Restart);

        currentPlayFlyingAnimation.OnStepComplete(() =>
        {
        });
    }

    private void PlayJumpingAnimation()
    {
        jumpingSE.Play();

        skeletonAnimation.state.SetAnimation(1, "tap", false);
        // Queues the looping "animation" on track 1 to follow "tap" as soon as it ends.
        skeletonAnimation.state.AddAnimation(1, "animation", true, 0);
    }

    private IEnumerator CreateFlyingFx()
    {
        // Three effects at 0.075 s intervals: 0.075, 0.15 and 0.225 s after the jump. Each spawns
        // at the character's position at that moment.
        for(int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.075f);

            GameObject fx = Instantiate(flyingFx, transform.position, Quaternion.identity);
            fx.transform.SetParent(fxParent); 
        }
    }

    public void StopCoroutineForJumpFx()
    {
        StopCoroutine(currentPlayCoroutine);
        // Destroying fxParent also destroys every effect parented under it.
        Destroy(fxParent.gameObject);
    }
}
