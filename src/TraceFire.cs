/*
 * Gives the sprite a random image from fireSpriteList once, in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class TraceFire : MonoBehaviour
{
    SpriteRenderer spriteRenderer;

    [SerializeField] List<Sprite> fireSpriteList = new List<Sprite>();


	void Start ()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // Count - 1.
        int randomIndex = Random.Range(0, fireSpriteList.Count);

        spriteRenderer.sprite = fireSpriteList[randomIndex];
	}
}
