/*
 * Moves a drop down at a constant fallSpeed by overwriting its Rigidbody2D's Y velocity every
 * frame while keeping its X velocity. It destroys itself when it leaves a "DontTouch"-tagged
 * trigger. Both behaviours are UniRx streams set up in Start.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class RainDrop : MonoBehaviour
{
    [Header("【 パラメータ 】")]
    [SerializeField, Range(0.1f,10),Tooltip("落下速度を指定します。")] float fallSpeed;

    Rigidbody2D rb2d;

    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();

        this.UpdateAsObservable().Subscribe(_ =>
        {
            Fall();
        });

        this.OnTriggerExit2DAsObservable().Subscribe(collider => {

            if(collider.gameObject.tag == "DontTouch") {
                Destroy(gameObject);
            }

        });
    }

    private void Fall()
    {
        // Overwriting Y each frame keeps gravity from building up speed, so the fall rate stays at
        // fallSpeed.
        rb2d.velocity = new Vector2(rb2d.velocity.x, -fallSpeed);
    }
}
