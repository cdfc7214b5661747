/*
 * Switches the circle between two list sprites: index 1 turns the barrier renderer and shine
 * object on, index 0 turns both off.
 */
using UnityEngine;
using System.Collections.Generic;

public class LightCircle : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    [SerializeField]
    private SpriteRenderer barrier;
    [SerializeField]
    private GameObject shine;
    [SerializeField]
    private List<Sprite> lightCircleSpriteList = new List<Sprite>();

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void ChangeLightCircleSprite(bool isInvisibleEnter)
    {
        // Returns early while Start has not yet cached the renderer, or once it is destroyed or
        // missing.
        if (!spriteRenderer)
        {
            return;
        }
        // The list needs at least two sprites, or indexing throws.
        if (isInvisibleEnter)
        {
            spriteRenderer.sprite = lightCircleSpriteList[1];
            barrier.enabled = true;
            shine.SetActive(true);
        }
        else
        {
            spriteRenderer.sprite = lightCircleSpriteList[0];
            barrier.enabled = false;
            shine.SetActive(false);
        }
    }
}
