/*
 * Visual theme options for the date-time selector; Standard is 0.
 */
namespace GUISDK
{
    public enum McDateTimeSelectorTheme
    {
        Standard,
        ViewerCell,
        Dark
    }
}
