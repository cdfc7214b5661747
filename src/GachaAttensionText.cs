using UnityEngine;
using UnityEngine.UI;
using SaveManagement;

public class GachaAttensionText : MonoBehaviour
{
    private Text text;
    [SerializeField] private Color shortageColor;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    /// <summary>
    /// Both prompts show the shortage message when the count is below 20. isContinue only chooses between
    /// the retry text and the start text.
    /// </summary>
    public void SwitchContinueText(bool isContinue)
    {
        if (isContinue)
        {
            if (SaveManager.getItemCount < 20)
            {
                text.color = shortageColor;
                text.text = "たねびの数が足りません";
            }
            else
            {
                text.text = "もう一度ガチャをまわす！！";
            }
        }
        else if (SaveManager.getItemCount < 20)
        {
            text.color = shortageColor;
            text.text = "たねびの数が足りません";
        }
        else
        {
            text.text = "タップでガチャスタート";
        }
    }
}
