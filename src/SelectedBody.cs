/*
 * Switches a Spine skeleton to a skin chosen by index from the inspector list, then resets it to
 * the setup pose so the new skin is shown from a clean state; the index must lie within
 * skinNameList.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class SelectedBody : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;

    [SerializeField] List<string> skinNameList = new List<string>();

    void Awake()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
    }


    public void ChangeSkin(int index)
    {
        Spine.Skin skin = null;

        skin = skeletonAnimation.skeleton.Data.FindSkin(skinNameList[index]);

        skeletonAnimation.skeleton.Skin = skin;
        skeletonAnimation.skeleton.SetToSetupPose();

    }
}
