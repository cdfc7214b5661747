/*
 * Applies a Spine skin from the inspector list, chosen either by the saved selectedCharacterType
 * or by an explicit index. Start applies the saved choice unless startActivation is off, and both
 * methods end with SetToSetupPose to reset the skeleton.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class SkinChanger : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;

    [SerializeField] List<string> skinList = new List<string>();

    // true: Start時に現在のスキンに変更する   false:  Startじの変更なし 入力による変更のみ
    [SerializeField] bool startActivation = true;

    void Awake()
    {
        // The component is fetched in Awake so it is ready before Start runs ChangeSkin.
        skeletonAnimation = GetComponent<SkeletonAnimation>();
    }

    void Start()
    {
        if(startActivation)
        {
            ChangeSkin();
        }
    }

    /// <summary>
    /// 現在選択中のスキンに変更する
    /// </summary>
    public void ChangeSkin()
    {
        Spine.Skin skin = null;

        // The saved character type serves directly as the list index, so skinList must be ordered
        // to match it.
        skin = skeletonAnimation.skeleton.Data.FindSkin(skinList[SaveManagement.SaveManager.selectedCharacterType]);

        skeletonAnimation.skeleton.Skin = skin;
        skeletonAnimation.skeleton.SetToSetupPose();

    }

    public void ChangeSkinForIndex(int index)
    {
        Spine.Skin skin = null;

        skin = skeletonAnimation.skeleton.Data.FindSkin(skinList[index]);

        skeletonAnimation.skeleton.Skin = skin;
        skeletonAnimation.skeleton.SetToSetupPose();
    }
}
