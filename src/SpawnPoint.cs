using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 障害物の発生場所クラス
/// 子の障害物（DontTouchタグ、名前にSpawnPointを含む）を出し入れする
/// </summary>
public class SpawnPoint : MonoBehaviour
{
    [Header("【 障害物の増え方 】")]
    [SerializeField, Tooltip("障害物が1つ増えるまでのスコアを指定します。")] int scorePerObstacle = 10;

    /// <summary>
    /// Shows a random set of the slots, one more for every scorePerObstacle points, but always
    /// one fewer than all of them; the rest are hidden.
    /// </summary>
    public void OnArrangementChangeOrder(int currentScore)
    {
        var slots = GetObstacleSlots();
        int count = Mathf.Clamp(1 + currentScore / scorePerObstacle, 0, slots.Count - 1);
        var shown = slots.OrderBy(_ => Random.Range(0f, 1f)).Take(count).ToList();

        foreach (var slot in slots) {
            if (shown.Contains(slot)) {
                slot.PlayLiquidAppearAnim();
            } else {
                slot.PlayLiquidDisappearAnim();
            }
        }
    }

    public void DisappearAllObjects()
    {
        GetObstacleSlots().ForEach(slot => slot.PlayLiquidDisappearAnim());
    }

    // A slot hit by the player is destroyed, so the slots are looked up on every call.
    List<LiquidTweenAnimation> GetObstacleSlots()
    {
        return GetComponentsInChildren<LiquidTweenAnimation>()
            .Where(slot => slot.gameObject.tag == "DontTouch" && slot.gameObject.name.Contains("SpawnPoint"))
            .ToList();
    }
}
