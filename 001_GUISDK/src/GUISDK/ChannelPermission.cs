/*
 * Channel access kinds; Realtime (0) is the default value.
 */
namespace GUISDK
{
    public enum ChannelPermission
    {
        Realtime,
        Archive,
        Configure
    }
}
