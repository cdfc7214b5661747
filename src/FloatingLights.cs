/*
 * Collects the TitleLightCircle children once in Start and, on request, tells each one to stop and
 * fade out over one second; children added after Start are not included.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System.Linq;
using DG.Tweening;
public class FloatingLights : MonoBehaviour
{
    private List<TitleLightCircle> lightList = new List<TitleLightCircle>();


    // Start is called before the first frame update
    void Start()
    {
        lightList = GetComponentsInChildren<TitleLightCircle>().ToList();


    }

    public void PlayFadeOutAnimationForChildren()
    {
        lightList.ForEach(light => light.StopAnimationAndPlayFadeOut(1.0f));
    }
}
