/*
 * Three panel sizes, ordered from Small (0) to Large (2).
 */
namespace GUISDK.Controls
{
    public enum PercentageInfoPanelSize
    {
        Small,
        Medium,
        Large
    }
}
