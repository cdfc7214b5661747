/*
 * Swaps this object's sprite to one chosen by index from a list of sprites set in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectedFace : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    [SerializeField]
    private List<Sprite> faceList = new List<Sprite>();

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void ChangeFace(int index)
    {
        // The index must lie within faceList, or the list indexer throws.
        spriteRenderer.sprite = faceList[index];
    }
}
