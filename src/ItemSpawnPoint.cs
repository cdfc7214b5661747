using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アイテム発生場所クラス
/// </summary>
public class ItemSpawnPoint : MonoBehaviour
{
    [Header("【 アイテム 】")]
    [SerializeField, Tooltip("発生させるアイテムを指定します。")] GameObject item;

    [Header("【 発生位置 】")]
    [SerializeField, Tooltip("アイテムの発生位置を指定します。")] List<Transform> spawnPositionList = new List<Transform>();

    // Cleared by the player when the item is eaten, so one item is out at a time.
    [System.NonSerialized] public bool isItemAppear;

    public void CreateItem()
    {
        if (isItemAppear) {
            return;
        }

        var position = spawnPositionList[Random.Range(0, spawnPositionList.Count)].position;
        Instantiate(item, position, Quaternion.identity, transform);
        isItemAppear = true;
    }
}
