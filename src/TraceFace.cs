/*
 * Follows the player in LateUpdate, offset in X and Y while keeping the player's Z, so it is
 * placed after the player's own Update movement.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class TraceFace : MonoBehaviour
{
    // プレイヤー
    [SerializeField] PlayerController player;

    // offset座標
    [SerializeField] Vector2 offset;

    void Start()
    {
        this.LateUpdateAsObservable()
            .Subscribe(unit =>
            {
                transform.position = new Vector3(player.transform.position.x + offset.x, player.transform.position.y + offset.y, player.transform.position.z);
            });
    }
}
