/*
 * On iPhone-player builds, keeps this object active only when the device model names an iPad; on
 * every other platform it leaves the active state as it is.
 */
using UnityEngine;

public class InvisibleForPlatform : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (SystemInfo.deviceModel.Contains("iPad"))
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }

        }
    }
}
