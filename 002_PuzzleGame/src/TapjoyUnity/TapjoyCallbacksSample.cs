using UnityEngine;

namespace TapjoyUnity
{
    /// <summary>
    /// Listens to Tapjoy callback events.
    /// </summary>
    public class TapjoyCallbacksSample : TapjoyRuntimeCallbacks
    {
        /// <summary>
        /// The Fyber user id is always returned as an empty string.
        /// </summary>
        public override string GetFyberUserId()
        {
            return string.Empty;
        }        
    }
}
