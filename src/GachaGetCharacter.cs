/*
 * Shows a drawn character's sprite, raises its saved count (capped at 99), saves it, and reports
 * whether this draw was that character's first.
 */
using System.Collections.Generic;
using UnityEngine;
using SaveManagement;
public class GachaGetCharacter : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;     // キャラのスプライト
    [SerializeField] private List<Sprite> characterSpriteList = new List<Sprite>();

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // キャラを変える処理
    public bool ChangeCharacter(int index)
    {
        spriteRenderer.sprite = characterSpriteList[index];
        SaveManager.characterGetList[index]++;
        // Example: a stored 99 becomes 100 here and is set back to 99.
        if (SaveManager.characterGetList[index] >= 100)
        {
            SaveManager.characterGetList[index] = 99; //最大取得数を制限
        }
        Debug.Log("当たったのは " + index + " 番のキャラクター");
        SaveManager.Save();
        // A count of exactly 1 after the increment means the character was new.
        if (SaveManager.characterGetList[index] == 1)
        {
            return true;
        }
        return false;
    }

}
