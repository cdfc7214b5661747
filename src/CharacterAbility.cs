/*
 * Base for components that share a GameObject with the player. Awake forwards to OnAwake. Start
 * caches the sibling components, subscribes OnUpdate to every frame and then calls OnStart, so the
 * cached fields are usable in OnStart and OnUpdate but still null in OnAwake.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;

/// <summary>
/// 炎のキャラクターが持つ能力の基底クラス
/// </summary>
public class CharacterAbility : MonoBehaviour
{
    protected Rigidbody2D rb2d;
    protected Spine.Unity.SkeletonAnimation skeletonAnimation;
    protected MeshRenderer meshRenderer;
    protected PlayerController controller;

    private void Awake()
    {
        OnAwake();
    }

    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        skeletonAnimation = GetComponent<Spine.Unity.SkeletonAnimation>();
        meshRenderer = GetComponent<MeshRenderer>();
        controller = GetComponent<PlayerController>();

        //各アニメーションごとの更新処理
        this.UpdateAsObservable().Subscribe(unit => OnUpdate());

        OnStart();
    }

    protected virtual void OnStart()
    {

    }

    protected virtual void OnAwake()
    {

    }

    protected virtual void OnUpdate()
    {

    }
}
