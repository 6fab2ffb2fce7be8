using UnityEngine;

namespace TapjoyUnity.Internal
{
    /// <summary>
    /// Component used to hook up MonoBehavior callbacks. 
    /// </summary>
    public sealed class TapjoyUnityInit : MonoBehaviour
    {
        /// <summary>
        /// Awake runs before any Start, so the bindings exist before later Tapjoy calls.
        /// </summary>
        void Awake()
        {
            // Install the native bindings.
            ApiBindingAndroid.Install();
        }
    }
}
