/*
 * Loops the "hit" Spine animation on track 10, starting in Start.
 */
using UnityEngine;
using Spine.Unity;

public class TestAnim : MonoBehaviour
{

    SkeletonAnimation skeleton;

	void Start()
    {
        skeleton = GetComponent<SkeletonAnimation>();

        skeleton.state.SetAnimation(10, "hit", true);
	}
}
