/*
 * Operations an Adjust SDK implementation exposes: starting from an AdjustConfig, tracking
 * AdjustEvent objects, toggling enabled or offline mode, and pause/resume hooks.
 */
namespace com.adjust.sdk
{
    public interface IAdjust
    {
        bool isEnabled();
        void onPause();
        void onResume();
        void setEnabled(bool enabled);
        void setOfflineMode(bool enabled);
        void start(AdjustConfig adjustConfig);
        void trackEvent(AdjustEvent adjustEvent);
        void setDeviceToken(string deviceToken);
        void setReferrer(string referrer);
    }
}
