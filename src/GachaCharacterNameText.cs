/*
 * Shows in the attached Text the name at the given index of the inspector list; an index outside
 * the list throws.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using UnityEngine.UI;


public class GachaCharacterNameText : MonoBehaviour
{
    Text characterNameText;
    [SerializeField] private List<string> nameList = new List<string>();

    void Awake()
    {
        characterNameText = GetComponent<Text>();
    }

    public void NameChange(int index)
    {
        characterNameText.text = nameList[index];
    }
}
