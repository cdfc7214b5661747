/*
 * Applies the Spine skin chosen by the saved selectedCharacterType. The index picks a name from
 * skinNameList, the skeleton data looks that skin up, and SetToSetupPose resets the pose so the
 * new skin's attachments show.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine.Unity;

public class FireController : CharacterAbility
{
    [SerializeField] List<string> skinNameList = new List<string>();

    protected override void OnAwake()
    {
        // Fetched in OnAwake so it is set before Start calls ChangeSkin.
        skeletonAnimation = GetComponent<SkeletonAnimation>();
    }

    private void Start()
    {
        ChangeSkin();
    }

    public void ChangeSkin()
    {
        Spine.Skin selectedSkin = null;
        // The saved index must lie inside skinNameList, or the list lookup throws.
        selectedSkin = skeletonAnimation.skeleton.Data.FindSkin(skinNameList[SaveManagement.SaveManager.selectedCharacterType]);
        skeletonAnimation.skeleton.Skin = selectedSkin;
        skeletonAnimation.skeleton.SetToSetupPose();
    }
}
