/*
 * Adjust SDK environment; Sandbox, being zero, is the default value.
 */
namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production
    }
}
