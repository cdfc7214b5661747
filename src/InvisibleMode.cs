/*
 * Invincible mode for the player. InvincibleStart swaps in the rainbow skin, shows the light
 * circle, switches the BGM volumes and sets the rainbow face. InvincibleEnd only raises a flag,
 * and while it stays raised each LateUpdate restores the normal skin, light and music, until the
 * next InvincibleStart clears it.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using Spine;

/// <summary>
/// 透明の炎の持つステート
/// 他の炎は5段階なので、透明はその中に含まれずステートとして独立して持つ子にした
/// ステート内容は他の炎とざっくり同じ
/// </summary>

public class InvisibleMode : CharacterAbility
{
    private LightCircle lightCircle;
    private bool endOfFrame;

    [SerializeField] private AudioSource mainBGM;
    [SerializeField] private AudioSource invincibleBGM;
    [SerializeField] private FaceAnimation face;
    FireController fireController;

    /// <summary>
    /// Runs after the base Start has cached controller and skeletonAnimation, which the other
    /// methods rely on.
    /// </summary>
    protected override void OnStart()
    {
        lightCircle = GetComponentInChildren<LightCircle>();
        fireController = GetComponent<FireController>();

        //ステートの切り替え後、最初のLateUpdateでLightCircleを更新、Classをリセットする
        this.LateUpdateAsObservable().Where(_ => endOfFrame).Subscribe(_ => ChangeNormalMode()).AddTo(this);
    }

    public void InvincibleStart()
    {
        // Clearing the flag stops the LateUpdate restore from undoing this start.
        endOfFrame = false;
        controller.isInvisible = true;

        //スキンを上書き
        Skin skin = null;
        skin = skeletonAnimation.skeleton.Data.FindSkin("onibichan_rainbow");
        skeletonAnimation.skeleton.Skin = skin;
        // SetToSetupPose applies the new skin's attachments; without it, slots can keep the
        // previous skin's attachments.
        skeletonAnimation.skeleton.SetToSetupPose();

        if (lightCircle)
        {
            //ライト表示
            lightCircle.ChangeLightCircleSprite(true);
        }
        //BGMを無敵モード用のBGMに切り替え
        mainBGM.volume = 0f;
        invincibleBGM.volume = 1f;

        face.PlayRainBowAnimation();
    }

    public void InvincibleEnd()
    {
        endOfFrame = true;
    }

    void ChangeNormalMode()
    {
        //スキンをリセット
        if (controller.isDead)
        {
            return;
        }

        // Reached only while the player is alive; a dead player keeps the rainbow look and
        // invincible flag.
        fireController.ChangeSkin();

        if (lightCircle)
        {
            //ライト非表示
            lightCircle.ChangeLightCircleSprite(false);
        }

        controller.isInvisible = false;
        //BGMを通常のBGMに切り替え
        mainBGM.volume = 1f;
        invincibleBGM.volume = 0f;
    }
}
