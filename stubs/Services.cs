// Stand-ins for the share sheet (SocialConnector), the ad SDK's runtime callbacks (Tapjoy) and
// the TMPro namespace. Share prints what would be shared; the ad SDK is a base class that nothing runs.
namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text) => System.Console.WriteLine("share: " + text);
    }
}

namespace TapjoyUnity
{
    public abstract class TapjoyRuntimeCallbacks : UnityEngine.MonoBehaviour
    {
        public abstract string GetFyberUserId();
    }
}

namespace TMPro
{
    /// <summary>Named only so that the namespace exists.</summary>
    internal static class Namespace { }
}
