using UnityEngine;
using UnityEngine.UI;
using SaveManagement;

/// <summary>
/// ガチャ画面の現在のアイテム所持数テキスト
/// </summary>
public class CurrentItemGetCountText : MonoBehaviour
{
    private Text text;
    [SerializeField] private int consumeValue = 20;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    public void ResetCurrentItemGetText()
    {
        text.text = SaveManager.getItemCount.ToString();
    }

    /// <summary>
    /// Spends one draw's cost and saves at once, so leaving the screen keeps the spent count.
    /// </summary>
    public void ConsumptionItemCount()
    {
        SaveManager.getItemCount -= consumeValue;
        SaveManager.Save();
        ResetCurrentItemGetText();
    }
}
