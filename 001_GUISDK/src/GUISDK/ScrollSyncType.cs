/*
 * Scroll synchronisation axes; Both is 0, and None is 3.
 */
namespace GUISDK
{
    public enum ScrollSyncType
    {
        Both,
        Horizontal,
        Vertical,
        None
    }
}
