/*
 * Controls the sorting layer and sorting order of the MeshRenderer on the same object. Start
 * applies the inspector values. Each change method stores the new layer name, order, or both, and
 * pushes them to the renderer at once, so the fields mirror what the renderer was last given.
 */
using UnityEngine;

/// <summary>
/// MeshRednererのソートオーダーマネージャクラス
/// </summary>
public class MeshSortingOrderManager : MonoBehaviour {

  #region プロパティ
  private MeshRenderer meshRenderer;
  #endregion

  #region インスペクタで調整する値
  [SerializeField]
  private string currentSortingLayerName;

  [SerializeField]
  private int currentSortingOrder;
  #endregion

  /// <summary>
  /// 初回の更新処理前に呼び出す関数です
  /// </summary>
  private void Start() {
    // meshRenderer is null until this runs, so calling a change method before Start would throw.
    meshRenderer = GetComponent<MeshRenderer>();
    meshRenderer.sortingLayerName = currentSortingLayerName;
    meshRenderer.sortingOrder = currentSortingOrder;
  }

  /// <summary>
  /// ソートレイヤーの変更処理
  /// </summary>
  /// <param name="layerName">変更後のレイヤー名</param>
  public void ChangeSortingLayerName(string layerName) {
    currentSortingLayerName = layerName;
    meshRenderer.sortingLayerName = currentSortingLayerName;
  }

  /// <summary>
  /// ソートオーダーの変更処理
  /// </summary>
  /// <param name="sortingOrder">変更後の描画優先順位</param>
  public void ChangeSortingOrder(int sortingOrder) {
    currentSortingOrder = sortingOrder;
    meshRenderer.sortingOrder = currentSortingOrder;
  }

  /// <summary>
  /// ソートレイヤーとソートオーダーの変更処理
  /// </summary>
  /// <param name="layerName">変更後のレイヤー名</param>
  /// <param name="sortingOrder">変更後の描画優先順位</param>
  public void ChangeSortingLayerAndSortingOrder(string layerName, int sortingOrder) {
    currentSortingLayerName = layerName;
    meshRenderer.sortingLayerName = currentSortingLayerName;
    currentSortingOrder = sortingOrder;
    meshRenderer.sortingOrder = currentSortingOrder;
  }
}
