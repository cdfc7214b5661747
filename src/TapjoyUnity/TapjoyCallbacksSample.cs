using UnityEngine;

namespace TapjoyUnity
{
	/// <summary>
	/// This class is used for demo purposes only
	/// </summary>
	public class TapjoyCallbacksSample : TapjoyRuntimeCallbacks
	{	
		/// <summary>
		/// Supplies an empty user id to the runtime callbacks.
		/// </summary>
		public override string GetFyberUserId()
		{
			return string.Empty;
		}
	}
}
