/*
 * Keeps this object at the target's position raised by offsetY, recomputing it every frame through
 * a UniRx Update stream subscribed in Start.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class ShinyEffect : MonoBehaviour
{
    // 追従させるオブジェクト
    [SerializeField] Transform target;

    // Y方向にオフセットさせる値
    [SerializeField] float offsetY;

    void Start()
    {
        this.UpdateAsObservable()
            .Subscribe(unit =>
            {
                transform.position = new Vector3(target.position.x, target.position.y + offsetY, target.position.z);
            });
    }
}
