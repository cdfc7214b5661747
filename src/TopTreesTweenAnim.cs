using DG.Tweening;
using SaveManagement;
using UniRx;
using UnityEngine;

/// <summary>
/// 上部の木を動かすTweenアニメーション
/// </summary>
public class TopTreesTweenAnim : MonoBehaviour
{
    /// <summary>
    /// 再生時間
    /// </summary>
    [SerializeField]
    private float duration;

    /// <summary>
    /// 移動値
    /// </summary>
    [SerializeField]
    private float moveValue;

    private void Start()
    {
    }

    /// <summary>
    /// 揺れるTweenアニメーション
    /// </summary>
    public void ShakeTweenAnimation()
    {
    }
}
