/*
 * A Button whose raycast filter rejects every location, so pointer raycasts never register on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class IgnoreTouch : Button,ICanvasRaycastFilter
{
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return false;
    }
}
