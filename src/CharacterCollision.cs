/*
 * Handles the character's trigger and solid contacts. A trigger with a "DontTouch" object either
 * kills the character through ToBeUseless or, while invincible, ends invincibility instead. A
 * trigger with an "Item" object counts the item and removes it. A solid "Wall" hit reverses
 * direction, raises horizontal speed and advances the score-driven hazards, item spawning and
 * star. The controller's isDead, isHit and isInvisible flags are shared with the other abilities,
 * so the order of those checks decides which branch runs.
 */
using UnityEngine;

public class CharacterCollision : CharacterAbility
{
    [Header("【 当たってはいけない壁　】")]
    [SerializeField,Tooltip("トゲトゲオブジェクトを指定します。")] DontTouchObjects dontTouchObjects;

    [Space(10)]
    [Header("【 アイテム発生場所 】")]
    [SerializeField,Tooltip("アイテム発生オブジェクトを指定します。")] ItemSpawnPoint itemSpawner;

    [Space(10)]
    [Header("【 UIスコアラベル 】")]
    [SerializeField,Tooltip("UIスコアラベルを指定します。")] ScoreLabel scoreLabel;

    ToBeUseless toBeUseless;
    HorizontalMove horizontalMove;

    [Header("【 アイテム取得テキスト 】")]
    [SerializeField] ItemGetText itemGetText;

    [SerializeField] GameObject splashedDrop;

    [SerializeField] AudioSource bounceSE;
    [SerializeField] AudioSource sideOutSE;

    [SerializeField] AudioSource extinguishedSE;

    [SerializeField] AudioSource eatSE;

    [SerializeField] AudioSource wallHitSE;

    /// <summary>
    /// Reset to zero by PlayerController.InvisibleStart when invincibility begins.
    /// </summary>
    public int wallTouchCount;
    [SerializeField] InvisibleStar invisibleStar;

    Jumping jumping;

    [SerializeField]GameObject bounceWater;

    [SerializeField] FaceAnimation face;

    protected override void OnStart()
    {
        toBeUseless = GetComponent<ToBeUseless>();

        horizontalMove = GetComponent<HorizontalMove>();

        jumping = GetComponent<Jumping>();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Once dead, no trigger has any effect, so items can no longer be collected either.
        if (controller.isDead) {
            return;
        }

        if (collider.gameObject.tag == "DontTouch") {

            if (!controller.isInvisible) {

                // isHit limits the full damage reaction to the first hazard touch; after that only
                // the bottom water still reacts.
                if (!controller.isHit) {

                    // OnDead itself also returns early while the game is not active, so a hazard
                    // touch before the first tap only plays the effects below.
                    toBeUseless.OnDead();

                    skeletonAnimation.state.SetAnimation(2, "damage", false);

                    // The hazard's name picks the effect. A spawn point is replaced by a splash
                    // that takes its parent, position and a Y scale copied from its X scale.
                    if (collider.gameObject.name.Contains("SpawnPoint"))
                    {

                        sideOutSE.Play();

                        GameObject splash = Instantiate(splashedDrop);
                        splash.transform.SetParent(collider.transform.parent);
                        splash.transform.SetScaleY(collider.transform.localScale.x);
                        splash.transform.SetPosition(collider.transform.position);

                        // The spawn point itself is removed, so it cannot trigger a second time.
                        Destroy(collider.gameObject);
                    }
                    else
                    if (collider.gameObject.name.Contains("Leaves"))
                    {
                        extinguishedSE.Play();
                    }
                    else if (collider.gameObject.name.Contains("BottomWater"))
                    {
                        sideOutSE.Play();
                        bounceWater.SetActive(true);
                    }

                    controller.isHit = true;

                } else {

                    // A character that already took a hit still dies on reaching the bottom water,
                    // with the same animation and sound as a first hit.
                    if (collider.gameObject.name.Contains("BottomWater"))
                    {
                        toBeUseless.OnDead();

                        skeletonAnimation.state.SetAnimation(2, "damage", false);

                        sideOutSE.Play();

                        bounceWater.SetActive(true);
                    }
                }

            } else {

                // While invincible, a hazard costs the invincibility instead of the life. The
                // bottom water also launches a 1.5x jump so the character bounces back out.
                sideOutSE.Play();

                controller.InvisibleEnd();
                face.PlayIdleAnimation();
                if(collider.gameObject.name.Contains("BottomWater"))
                {
                    jumping.highJump();
                }

                // Setting isHit here too means a later touch, once no longer invincible, skips the
                // first-hit branch, and only the bottom water still kills.
                controller.isHit = true;
            }


        } else if (collider.gameObject.tag == "Item") {

            itemSpawner.isItemAppear = false;

            eatSE.Play();

            SaveManagement.SaveManager.getItemCount++;
            // The saved item count is capped: reaching 10000 sets it back to 9999.
            if ((SaveManagement.SaveManager.getItemCount) >= 10000) {
                SaveManagement.SaveManager.getItemCount = 9999;
            }

            Destroy(collider.gameObject);

            itemGetText.PlayMoveAndFadeTweenSequence(0);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Wall") {

            // HorizontalMove reads currentDirection every frame, so negating it reverses travel.
            // Negating the X scale mirrors the sprite to match.
            controller.currentDirection *= -1;

            Vector2 scale = transform.localScale;
            scale.x *= -1;
            transform.localScale = scale;

            // This runs before the isDead check, so every wall hit raises the speed.
            horizontalMove.CountUpMoveSpeed();

            if (!controller.isDead) {

                wallHitSE.Play();
                bounceSE.Play();

                // OnSwitch receives currentScore as read before UpdateScoreLabel runs.
                dontTouchObjects.OnSwitch(scoreLabel.currentScore);
                scoreLabel.UpdateScoreLabel();

                itemSpawner.CreateItem();

                face.PlayWallHitTweenAnimation();

                // The score is read after the label update. Any multiple of 10 (10, 20, ...)
                // brings out the star unless the character is already invincible.
                if (scoreLabel.currentScore % 10 == 0) {
                    if (!controller.isInvisible) {
                        invisibleStar.Appear();
                    }
                }
            }
        }
    }
}
