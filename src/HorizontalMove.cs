/*
 * Drives the character sideways each frame by setting the Rigidbody2D's X velocity to
 * horizontalMoveSpeed times the controller's currentDirection, keeping the Y velocity from gravity
 * and jumps. Nothing moves before the controller is active or while paused. CountUpMoveSpeed runs
 * on each wall hit and adds additionalMoveSpeed, so a speed of 5 becomes 5.025 after one hit.
 */
using UnityEngine;

public class HorizontalMove : CharacterAbility
{
    [Header("【 X方向 移動速度 】")]
    [Range(0, 10),Tooltip("移動速度を指定します。")] public float horizontalMoveSpeed = 5f;

    [Space(10)]
    [Header("【 追加速度 】")]
    [SerializeField, Range(0, 10),Tooltip("追加される移動速度を指定します。")] float additionalMoveSpeed = 0.025f;

    private void HorizontalMoving()
    {
        if (!controller.isActive) {
            return;
        }

        if (controller.isPause) {
            return;
        }

        rb2d.velocity = new Vector2(horizontalMoveSpeed * controller.currentDirection, rb2d.velocity.y);
    }

    protected override void OnUpdate()
    {
        HorizontalMoving();
    }

    public void CountUpMoveSpeed()
    {
        horizontalMoveSpeed += additionalMoveSpeed;
    }
}
